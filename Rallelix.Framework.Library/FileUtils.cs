/*
 * Reads a whole file into a byte array or writes bytes out, joining the given path segments with
 * Path.Combine; Write's FileMode.Create overwrites an existing file.
 */
using System.IO;

namespace Rallelix.Framework.Library
{
  public class FileUtils
  {
    public static byte[] GetBytes(params string[] path)
    {
      FileStream fs1 = new FileStream(Path.Combine(path), FileMode.Open, FileAccess.Read);
      byte[] bytes = new byte[fs1.Length];
      fs1.Read(bytes, 0, bytes.Length);
      fs1.Close();
      fs1.Dispose();

      return bytes;
    }

    public static void Write(byte[] binary, params string[] path)
    {
      FileStream fs1 = new FileStream(Path.Combine(path), FileMode.Create);
      fs1.Write(binary, 0, binary.Length);
      fs1.Close();
      fs1.Dispose();
    }
  }
}
