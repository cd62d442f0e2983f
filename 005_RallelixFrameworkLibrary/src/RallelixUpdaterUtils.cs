using System;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;

namespace Rallelix.Framework.Library
{
  public class RallelixUpdaterUtils
  {
    private const string UpdaterFileName = "RallelixUpdater.exe";
    private const string NewUpdaterFileName = "RallelixUpdater.exe_";

    /// <summary>
    /// Both paths sit beside the running executable. The staged updater is the same name with a
    /// trailing underscore.
    /// </summary>
    public static string GetNewUpdaterFilePath()
    {
      return string.Format("{0}\\{1}", Application.StartupPath, NewUpdaterFileName);
    }

    public static string GetUpdaterFilePath()
    {
      return string.Format("{0}\\{1}", Application.StartupPath, UpdaterFileName);
    }

    public static bool NewUpdaterExists()
    {
      if (File.Exists(GetNewUpdaterFilePath()))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// The current updater is deleted before the staged one is moved into its place. If the move
    /// then fails, no updater file is left. The delete throws while the updater is running.
    /// </summary>
    public static void NewUpdaterApply()
    {
      try
      {
        if (File.Exists(GetUpdaterFilePath()))
        {
          File.Delete(GetUpdaterFilePath());
        }
      }
      catch (Exception e)
      {
        throw e;
      }

      try
      {
        if (File.Exists(GetNewUpdaterFilePath()))
        {
          File.Move(GetNewUpdaterFilePath(), GetUpdaterFilePath());
        }
      }
      catch (Exception e)
      {
        throw e;
      }
    }
  }
}
