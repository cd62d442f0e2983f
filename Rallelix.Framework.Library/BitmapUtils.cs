/*
 * Static helpers for System.Drawing bitmaps. They convert a bitmap to and from BMP bytes and
 * Base64, and encode it to other formats with a quality setting through GetEncoder. They also
 * crop, resize, recolour pixels by tolerance or brightness, make grayscale and inverted copies,
 * and join images side by side or stacked. The pixel-replace methods share IsSamePixel's
 * per-channel test and change the passed bitmap in place. Crop, resize, grayscale and combine draw
 * into a new bitmap through a Graphics object that is disposed before returning. Every colour
 * comparison here ignores alpha.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;

namespace Rallelix.Framework.Library
{
  public class BitmapUtils
  {
    /// <summary>
    /// Bitmap에 Byte변환
    /// </summary>
    /// <param name="bmp">비트맵</param>
    /// <returns></returns>
    public static Byte[] ConvertToByte(Bitmap bmp)
    {
      // Saves as BMP, so the bytes include the BMP file header and ConvertToBitmap can read them
      // back.
      using (MemoryStream ms = new MemoryStream())
      {
        bmp.Save(ms, ImageFormat.Bmp);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// byte를 Bitmap으로 변환
    /// </summary>
    public static Bitmap ConvertToBitmap(byte[] bytes)
    {
      // The stream is not disposed here because a Bitmap built from a stream needs that stream to
      // stay open for the bitmap's lifetime.
      return new Bitmap(new MemoryStream(bytes));
    }

    public static string ConvertToBase64String(Bitmap bmp)
    {
      // Base64FormattingOptions.None gives one unbroken string with no line breaks.
      return Convert.ToBase64String(ConvertToByte(bmp), Base64FormattingOptions.None);
    }

    public static Bitmap ConvertFromBase64String(string base64string)
    {
      return ConvertToBitmap(Convert.FromBase64String(base64string));
    }

    /// <summary>
    /// x, y 포인트 지점의 top, left로 System.Drawing.Bitmap의 size.width, height의 중간점을 반환합니다. 
    /// </summary>
    /// <returns></returns>
    public static Point GetCenterPoint(Point p, Bitmap bitmap)
    {
      // Example: p (10, 20) with a 100x60 bitmap gives (60, 20 + 30 - 30) = (60, 20). Integer
      // division drops odd halves, and Y is shifted up by 30 pixels.
      p.X = p.X + bitmap.Width / 2;
      p.Y = p.Y + bitmap.Height / 2 - 30;

      return p;
    }

    public static Bitmap CutBitmap(Bitmap source, int sx, int sy, int ex, int ey)
    {
      //이미지의 높이 또는 넓이보다 
      ex = (ex > source.Width) ? source.Width : ex;
      // Only the end coordinates are clamped to the source size, and the start values are used as
      // given. An end not beyond its start gives a zero or negative size, which the Bitmap
      // constructor rejects with ArgumentException.
      ey = (ey > source.Height) ? source.Height : ey;

      // Example: a 100x80 source with sx 10, sy 20, ex 150, ey 50 clamps ex to 100 and yields a
      // 90x30 crop.
      Bitmap result = new Bitmap(ex - sx, ey - sy);
      Graphics graphics = Graphics.FromImage(result);
      graphics.DrawImage(source, new Rectangle(0, 0, result.Width, result.Height),
          new Rectangle(sx, sy, result.Width, result.Height), GraphicsUnit.Pixel);
      graphics.Dispose();

      return result;
    }

    public static Bitmap CutBitmap(Bitmap source, int sx, int sy, int ex, int ey, int d_sx, int d_sy)
    {
      //이미지의 높이 또는 넓이보다 
      ex = (ex > source.Width) ? source.Width : ex;
      ey = (ey > source.Height) ? source.Height : ey;

      Bitmap result = new Bitmap(ex - sx, ey - sy);
      Graphics graphics = Graphics.FromImage(result);
      // The copied region lands at (d_sx, d_sy) inside a result of the crop's size, so anything
      // past its right or bottom edge is clipped and the area above and left of the offset stays
      // undrawn.
      graphics.DrawImage(source, new Rectangle(d_sx, d_sy, result.Width, result.Height),
          new Rectangle(sx, sy, result.Width, result.Height), GraphicsUnit.Pixel);
      graphics.Dispose();

      return result;
    }


    /// <summary>
    /// Draws the whole source stretched to exactly newSize with the given smoothing, interpolation
    /// and pixel-offset modes, so the proportions change when they differ from the source's.
    /// </summary>
    public static Bitmap resize(Bitmap mg, Size newSize, SmoothingMode smoothingMode, InterpolationMode interpolationMode, PixelOffsetMode pixelOffsetMode)
    {
      double height = 0d;
      double width = 0d;
      double ratio = 0d;
      int iStart = 0;
      int jStart = 0;

      if ((mg.Width / Convert.ToDouble(newSize.Width)) > (mg.Height / Convert.ToDouble(newSize.Height)))
        ratio = Convert.ToDouble(mg.Width) / Convert.ToDouble(newSize.Width);
      else
        ratio = Convert.ToDouble(mg.Height) / Convert.ToDouble(newSize.Height);

      height = Math.Ceiling(mg.Height / ratio);
      width = Math.Ceiling(mg.Width / ratio);

      Bitmap cutThumbnail;
      Size s = new Size(newSize.Width, newSize.Height);
      cutThumbnail = new Bitmap(newSize.Width, newSize.Height);

      // s equals newSize, so both offsets are 0 and the destination rectangle covers the whole
      // thumbnail.
      iStart = (newSize.Width - s.Width) / 2;
      jStart = newSize.Height - s.Height;

      Graphics gp = Graphics.FromImage(cutThumbnail);

      gp.SmoothingMode = smoothingMode;
      gp.InterpolationMode = interpolationMode;
      gp.PixelOffsetMode = pixelOffsetMode;

      Rectangle rect = new Rectangle(iStart, jStart, s.Width, s.Height);
      gp.DrawImage(mg, rect, 0, 0, mg.Width, mg.Height, GraphicsUnit.Pixel);
      gp.Dispose();

      return cutThumbnail;
    }


    /// <summary>
    /// Bitmap를 변환
    /// </summary>
    public static void convertImage(Bitmap bmp, string filename, ImageFormat imageFormat, long quality)
    {
      // Quality goes in as a long; for JPEG it ranges from 0 to 100.
      EncoderParameters CodecParams = new EncoderParameters(1);
      CodecParams.Param[0] = new EncoderParameter(Encoder.Quality, quality);

      bmp.Save(filename, GetEncoder(imageFormat), CodecParams);
    }

    /// <summary>
    /// Bitmap를 변환
    /// </summary>
    public static byte[] convertImageByte(Bitmap bmp, ImageFormat imageFormat, long quality)
    {
      MemoryStream CropImg = new MemoryStream();
      EncoderParameters CodecParams = new EncoderParameters(1);
      CodecParams.Param[0] = new EncoderParameter(Encoder.Quality, quality);


      bmp.Save(CropImg, GetEncoder(imageFormat), CodecParams);
      return CropImg.ToArray();
    }

    /// <summary>
    /// Bitmap를 변환
    /// </summary>
    public static byte[] convertImageByte(Bitmap bmp, ImageFormat imageFormat, long quality, EncoderValue compression)
    {
      MemoryStream CropImg = new MemoryStream();
      EncoderParameters CodecParams = new EncoderParameters(2);
      CodecParams.Param[0] = new EncoderParameter(Encoder.Quality, quality);
      // The compression parameter takes a long, hence the cast. It applies to formats such as TIFF
      // that have a compression setting.
      CodecParams.Param[1] = new EncoderParameter(Encoder.Compression, (long)compression);

      bmp.Save(CropImg, GetEncoder(imageFormat), CodecParams);
      return CropImg.ToArray();
    }

    // msdn
    public static ImageCodecInfo GetEncoder(ImageFormat format)
    {
      // Linear scan of the installed encoders for a FormatID equal to the format's Guid; returns
      // null when none matches.
      ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
      foreach (ImageCodecInfo encoder in encoders)
      {
        if (encoder.FormatID == format.Guid)
        {
          return encoder;
        }
      }

      return null;
    }

    /// <summary>
    /// 이미지의 픽셀을 변경
    /// </summary>
    public static Bitmap PixelReplace(Bitmap img, Color sameColor, int diff, Color replaceColor, Color notMatchReplaceColor)
    {
      // Every pixel becomes either replaceColor or notMatchReplaceColor, giving a two-colour image
      // in img itself, which is then returned.
      for (int x = 0; x < img.Width; x++)
      {
        for (int y = 0; y < img.Height; y++)
        {
          Color pixel = img.GetPixel(x, y);
          // Example: sameColor (100, 100, 100) with diff 10 matches (110, 95, 100) but not (111,
          // 100, 100).
          if (IsSamePixel(pixel, sameColor, diff))
          {  //손실된것 체크
            img.SetPixel(x, y, replaceColor);
          }
          else
          {
            img.SetPixel(x, y, notMatchReplaceColor);
          }
        }
      }

      return img;
    }

    /// <summary>
    /// 픽셀을 변경하되 밝은 픽셀은 같은처리
    /// </summary>
    public static Bitmap PixelReplaceSameAndBrighter(Bitmap img, Color baseColor, Color replaceColor, Color notMatchReplaceColor)
    {
      for (int x = 0; x < img.Width; x++)
      {
        for (int y = 0; y < img.Height; y++)
        {
          Color pixel = img.GetPixel(x, y);
          // Matches only on equal RGB or when all three channels are strictly brighter. With base
          // (100, 100, 100), (101, 200, 150) matches, but (150, 100, 200) does not because G is
          // not greater.
          if (IsSamePixel(pixel, baseColor, 0) ||
            (pixel.R > baseColor.R && pixel.G > baseColor.G && pixel.B > baseColor.B))
          {  //손실된것 체크
            img.SetPixel(x, y, replaceColor);
          }
          else
          {
            img.SetPixel(x, y, notMatchReplaceColor);
          }
        }
      }

      return img;
    }

    /// <summary>
    /// 픽셀을 변경하되 어두운 픽셀은 같은처리
    /// </summary>
    public static Bitmap PixelReplaceSameAndDarker(Bitmap img, Color baseColor, Color replaceColor, Color notMatchReplaceColor)
    {
      for (int x = 0; x < img.Width; x++)
      {
        for (int y = 0; y < img.Height; y++)
        {
          Color pixel = img.GetPixel(x, y);
          if (IsSamePixel(pixel, baseColor, 0) ||
            (pixel.R < baseColor.R && pixel.G < baseColor.G && pixel.B < baseColor.B))
          {  //손실된것 체크
            img.SetPixel(x, y, replaceColor);
          }
          else
          {
            img.SetPixel(x, y, notMatchReplaceColor);
          }
        }
      }

      return img;
    }

    /// <summary>
    /// 픽셀비교
    /// </summary>
    public static bool IsEqualPixel(Color c1, Color c2)
    {
      // Same result as IsSamePixel with diff 0.
      return (c1.R == c2.R && c1.G == c2.G && c1.B == c2.B);
    }

    /// <summary>
    /// 픽셀비교
    /// </summary>
    public static bool IsSamePixel(Color c1, Color c2, int diff)
    {
      return IsSamePixel(c1, c2.R, c2.G, c2.B, diff);
    }
    public static bool IsSamePixel(Color c1, int r, int g, int b, int diff)
    {
      // The tolerance is inclusive and checked per channel, not as a combined distance; a negative
      // diff never matches.
      if ((Math.Abs(c1.R - r) <= diff) &&
          (Math.Abs(c1.G - g) <= diff) &&
          (Math.Abs(c1.B - b) <= diff))
        return true;

      return false;
    }

    /// <summary>
    /// 흑백으로 변환 (grayscale)
    /// </summary>
    /// <param name="original"></param>
    /// <returns></returns>
    public static Bitmap MakeGrayscale(Bitmap original)
    {
      //create a blank bitmap the same size as original
      Bitmap newBitmap = new Bitmap(original.Width, original.Height);

      //get a graphics object from the new image
      Graphics g = Graphics.FromImage(newBitmap);

      //create the grayscale ColorMatrix
      ColorMatrix colorMatrix = new ColorMatrix(
         new float[][]
         {
            new float[] {.3f, .3f, .3f, 0, 0},
            new float[] {.59f, .59f, .59f, 0, 0},
            new float[] {.11f, .11f, .11f, 0, 0},
            new float[] {0, 0, 0, 1, 0},
            new float[] {0, 0, 0, 0, 1}
         });


      //create some image attributes
      ImageAttributes attributes = new ImageAttributes();

      //set the color matrix attribute
      attributes.SetColorMatrix(colorMatrix);

      //draw the original image on the new image
      //using the grayscale color matrix
      g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
         0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

      //dispose the Graphics object
      g.Dispose();
      attributes.Dispose();
      // The matrix sets each of R, G and B to 0.3R + 0.59G + 0.11B of the source and keeps alpha,
      // so (200, 100, 50) becomes about 124.5 in all three.
      return newBitmap;
    }

    /// <summary>
    /// 반전시키기
    /// </summary>
    public static Bitmap MakeReverse(Bitmap original)
    {
      //create a blank bitmap the same size as original
      Bitmap newBitmap = new Bitmap(original.Width, original.Height);

      for (int width = 0; width < original.Width; width++)
      {
        for (int height = 0; height < original.Height; height++)
        {
          Color ocolor = original.GetPixel(width, height);

          // XOR with 255 equals 255 minus the value, so 200 becomes 55. The three-argument
          // FromArgb makes the pixel fully opaque whatever the source alpha; original is left
          // unchanged.
          ocolor = Color.FromArgb(ocolor.R ^ 255, ocolor.G ^ 255, ocolor.B ^ 255);
          newBitmap.SetPixel(width, height, ocolor);
        }
      }

      return newBitmap;
    }

    /// <summary>
    /// 이미지 가로 합치기
    /// </summary>
    /// <param name="bmps"></param>
    /// <returns></returns>
    public static Bitmap CombineHorizontal(params Bitmap[] bmps)
    {
      Bitmap img = null;
      List<Size> sizes = new List<Size>();
      foreach (Bitmap bmp in bmps) sizes.Add(bmp.Size);

      // Images are top-aligned on a canvas as wide as all of them together and as tall as the
      // tallest, so the canvas stays undrawn below shorter ones. An empty argument list makes Max
      // throw InvalidOperationException.
      int width = sizes.Sum(size => size.Width);
      int height = sizes.Max(size => size.Height);
      img = new Bitmap(width, height);
      int left = 0;

      Graphics g2 = Graphics.FromImage(img);
      foreach (Bitmap bmp in bmps)
      {
        // Drawn at its pixel size: DrawImage with only a Point would scale by the image's
        // resolution.
        g2.DrawImage(bmp, new Rectangle(left, 0, bmp.Width, bmp.Height));
        left += bmp.Width;
      }

      g2.Dispose();
      return img;
    }

    /// <summary>
    /// 이미지 세로 합치기
    /// </summary>
    /// <param name="bmps"></param>
    /// <returns></returns>
    public static Bitmap CombineVertical(params Bitmap[] bmps)
    {
      Bitmap img = null;
      List<Size> sizes = new List<Size>();
      foreach (Bitmap bmp in bmps) sizes.Add(bmp.Size);

      // Images are stacked and left-aligned, so 40x10 and 30x20 give 40x30. Max throws on an empty
      // list here too.
      int width = sizes.Max(size => size.Width);
      int height = sizes.Sum(size => size.Height);
      img = new Bitmap(width, height);
      int top = 0;

      Graphics g = Graphics.FromImage(img);
      foreach (Bitmap bmp in bmps)
      {
        g.DrawImage(bmp, new Rectangle(0, top, bmp.Width, bmp.Height));
        top += bmp.Height;
      }

      g.Dispose();
      return img;
    }
  }
}
