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
    /// The staged updater replaces the current one in a single step, so a failure leaves the
    /// current updater in place; with no current updater it is moved into place. The replace
    /// throws while the updater is running.
    /// </summary>
    public static void NewUpdaterApply()
    {
      try
      {
        if (File.Exists(GetUpdaterFilePath()) && NewUpdaterExists())
        {
          File.Replace(GetNewUpdaterFilePath(), GetUpdaterFilePath(), null);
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
