using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ServiceTool.Core
    {
    /// <summary>
    /// Reflection helpers. _Reflectivity (0-255) sets both the reflection height as a fraction of
    /// the image and the opacity where the fade starts.
    /// </summary>
    public static class ImageEffectsHelper
        {
        public static System.Drawing.Image DrawReflection(System.Drawing.Image _Image, System.Drawing.Color _BackgroundColor, int _Reflectivity)
            {
            // For example, height 100 with reflectivity 128 gives 100 + 50.2, truncated to 150. A
            // reflectivity of 0 makes the reflection bitmap zero pixels high, which Bitmap rejects
            // with an exception.
            int iTotalHeight = (Int32)(_Image.Height + (_Image.Height * (_Reflectivity / 255.0f)));

            // Create a bitmap to hold the new image
            Bitmap bmp = new Bitmap(_Image.Width, iTotalHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmp.SetResolution(_Image.HorizontalResolution, _Image.VerticalResolution);

            // Create a graphics object from the bitmap
            using (Graphics g = Graphics.FromImage(bmp))
                {
                //clear the canvas with the specified background color
                g.Clear(_BackgroundColor);

                //// Copy the original image to the top of new image
                g.DrawImage(_Image, new Point(0, 0));

                //Set the interpolation mode to produce high quality images
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                //// Create a rectangle the size of the original image
                Rectangle r1 = new Rectangle(0,
                    _Image.Size.Height,
                    _Image.Size.Width,
                    _Image.Size.Height);

                //// Calculate the height of the reflection image
                int iWidth = (_Image.Height * _Reflectivity) / 255;

                //// Create a new image the size of the reflection height
                Image imgTemp = new Bitmap(_Image.Width, iWidth);

                //// Create a graphics object to draw with
                Graphics grfTemp = Graphics.FromImage(imgTemp);

                // Takes the bottom iWidth rows. With height 100 and reflectivity 128, iWidth =
                // 12800 / 255 = 50, so rows 50-99 are used.
                try
                    {
                    // Copy from the bottom of the original image the inverse of the height of 
                    // the new reflection image into the new image
                    grfTemp.DrawImage(_Image, new Rectangle(0, 0, imgTemp.Width, imgTemp.Height),
                        0, _Image.Height - imgTemp.Height, imgTemp.Width, imgTemp.Height,
                        GraphicsUnit.Pixel);
                    }
                finally
                    {
                    grfTemp.Dispose();
                    }

                // Flip the new image upside down to form the reflection
                imgTemp.RotateFlip(RotateFlipType.Rotate180FlipX);

                // Transfer that part of the new image onto the bottom of the graphics
                Rectangle r2 = new Rectangle(r1.X, r1.Y, r1.Width, (_Image.Height * _Reflectivity) / 255);
                // Rotate180FlipX amounts to a vertical flip, so the slice sits upside down right
                // under the original with left and right unchanged.
                g.DrawImage(imgTemp, r2);

                // The mask runs top to bottom (90 degrees) from alpha 255 - _Reflectivity to the
                // solid background. The reflection is therefore strongest at the seam and hidden
                // at the bottom; reflectivity 128 gives alpha 127 at the top.
                LinearGradientBrush mask = new LinearGradientBrush(
                    r2,
                    Color.FromArgb(255 - _Reflectivity, _BackgroundColor),
                    _BackgroundColor,
                    90f,
                    false);
                g.FillRectangle(mask, r2);
                }

            // The caller owns the returned bitmap and must dispose it.
            return bmp;

            }

        /// <summary>
        /// Like DrawReflection, but only the flipped slice is drawn, at the top. The bitmap keeps
        /// the full total height, and the rows below stay background.
        /// </summary>
        public static System.Drawing.Image DrawOnlyReflection(System.Drawing.Image _Image, System.Drawing.Color _BackgroundColor, int _Reflectivity)
            {
            int iTotalHeight = (Int32)(_Image.Height + (_Image.Height * (_Reflectivity / 255.0f)));

            // Create a bitmap to hold the new image
            Bitmap bmp = new Bitmap(_Image.Width, iTotalHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmp.SetResolution(_Image.HorizontalResolution, _Image.VerticalResolution);

            // Create a graphics object from the bitmap
            using (Graphics g = Graphics.FromImage(bmp))
                {
                //clear the canvas with the specified background color
                g.Clear(_BackgroundColor);
                //Set the interpolation mode to produce high quality images
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                //// Create a rectangle the size of the original image
                Rectangle r1 = new Rectangle(0,
                    _Image.Size.Height,
                    _Image.Size.Width,
                    _Image.Size.Height);

                //// Calculate the height of the reflection image
                int iWidth = (_Image.Height * _Reflectivity) / 255;

                //// Create a new image the size of the reflection height
                Image imgTemp = new Bitmap(_Image.Width, iWidth);

                //// Create a graphics object to draw with
                Graphics grfTemp = Graphics.FromImage(imgTemp);

                try
                    {
                    // Copy from the bottom of the original image the inverse of the height of 
                    // the new reflection image into the new image
                    grfTemp.DrawImage(_Image, new Rectangle(0, 0, imgTemp.Width, imgTemp.Height),
                        0, _Image.Height - imgTemp.Height, imgTemp.Width, imgTemp.Height,
                        GraphicsUnit.Pixel);
                    }
                finally
                    {
                    grfTemp.Dispose();
                    }

                // Flip the new image upside down to form the reflection
                imgTemp.RotateFlip(RotateFlipType.Rotate180FlipX);

                // Transfer that part of the new image onto the top of the graphics
                Rectangle r2 = new Rectangle(0, 0, r1.Width, iWidth);
                g.DrawImage(imgTemp, r2);

                LinearGradientBrush mask = new LinearGradientBrush(
                    r2,
                    Color.FromArgb(255 - _Reflectivity, _BackgroundColor),
                    _BackgroundColor,
                    90f,
                    false);
                g.FillRectangle(mask, r2);
                }

            return bmp;

            }

        }
    }
