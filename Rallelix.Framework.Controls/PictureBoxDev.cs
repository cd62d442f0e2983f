/*
 * Holds an unscaled original image and shows a resized copy of it at a zoom factor. Setting
 * ScaleImage sizes the control to the image at factor 1; setting Ratio rescales the control
 * relative to the previous factor and replaces Image with a copy of the original resized by
 * BitmapUtils.resize.
 */
using Rallelix.Framework.Library;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rallelix.Framework.Controls
{
    public class PictureBoxDev : PictureBox
    {
        private IContainer components = null;

        public PictureBoxDev()
        {
            InitializeComponent();
        }
        public PictureBoxDev(IContainer container)
        {
            // Registering with the container lets it dispose this control.
            container.Add(this);
            InitializeComponent();
        }

        Rectangle imageRect=new Rectangle();
        Image scaleImage;

        [Category("DevComponent")]
        public Image ScaleImage
        {
            set
            {
                if (value == null)
                    return;
                Width=value.Width;
                Height=value.Height;
                // Resetting ratio before Ratio=1 keeps the new image size; with ratio 2 and width
                // 200, Ratio=1 would otherwise give 200/2*1=100.
                ratio=1;
                scaleImage=value;
                Ratio=1;
                
            }
            get
            {
                return scaleImage;
            }
        }

        double ratio=1;

        [Category("DevComponent")]
        public double Ratio
        {
            set
            {
                // Zero or negative factors are ignored, which also keeps ratio from becoming a
                // zero divisor.
                if (value <= 0)
                    return;
                // Dividing by the old factor recovers the base size: width 200, ratio 2, value 3
                // gives 300.
                Width=Convert.ToInt32(Width/ratio*value);
                Height=Convert.ToInt32(Height/ratio*value);
                ratio=value;
                if (scaleImage == null)
                    return;
                // The copy shown before is released once the new one is in place.
                Image shown=Image;
                // Size already holds the new dimensions, so the copy matches the control.
                Image=BitmapUtils.resize((Bitmap)scaleImage, Size, System.Drawing.Drawing2D.SmoothingMode.HighQuality, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic, System.Drawing.Drawing2D.PixelOffsetMode.None);
                // The original is kept because every later rescale starts from it.
                if (shown != null && shown != scaleImage) shown.Dispose();
                Update();
            }
            get
            {
                return ratio;
            }
        }


        private void PictureBoxDev_Paint(object sender, PaintEventArgs e)
        {
            if (Image == null)
                return;
            e.Graphics.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.DrawImage(Image, new Rectangle(0, 0, Width, Height), new Rectangle(0, 0, Convert.ToInt32(Width/Ratio), Convert.ToInt32(Height/Ratio)), GraphicsUnit.Pixel);
            return;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components=new Container();
        }
    }
}
