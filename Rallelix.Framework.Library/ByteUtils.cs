/*
 * Thin wrappers over Convert's Base64 encoding; decoding throws FormatException on malformed
 * input.
 */
using System;

namespace Rallelix.Framework.Library
{
  public class ByteUtils
  {
    public static string ConvertToBase64String(byte[] bytes)
    {
      return Convert.ToBase64String(bytes);
    }

    public static byte[] ConvertToBytes(string base64string)
    {
      return Convert.FromBase64String(base64string);
    }
  }
}
