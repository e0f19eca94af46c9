/*
 * Reads image dimensions and produces downscaled JPEG bytes on Android, exposed through IImageMeta
 * as a Forms dependency. GetImageDimensions reads only the file header. ScaleImage uses a known
 * width and height to decide whether any scaling is needed, so callers typically get the
 * dimensions first and pass them in.
 */
using System;
using System.IO;
using DralaVio.Core.Dependency;
using Xamarin.Forms;
using System.Threading.Tasks;

using Android.Graphics;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Shared.ImageMeta))]

namespace DralaVio.Shared
{

    public class ImageMeta : IImageMeta
    {
        public Size GetImageDimensions(string fileName)
        {
            // A missing file yields Size.Zero.
            Size objAction = Size.Zero;

            if (File.Exists(fileName))
            {
                var options = new Android.Graphics.BitmapFactory.Options();
                // With InJustDecodeBounds set, no pixels are decoded: DecodeFile returns null and
                // only fills OutWidth and OutHeight.
                options.InJustDecodeBounds = true;
                Android.Graphics.Bitmap bb = Android.Graphics.BitmapFactory.DecodeFile(fileName, options);

                objAction.Height = options.OutHeight;
                objAction.Width = options.OutWidth;
           }

            return objAction;
        }

        public async Task<byte[]> ScaleImage(string fileName, double w, double h, double maxDimension)
        {
            byte[] objReturn = new byte[0];

            // When both sides already fit, the original file bytes are returned unchanged and are
            // not re-encoded.
            if (w <= maxDimension && h <= maxDimension)
                return File.ReadAllBytes(fileName);

            double MAX_DIMENSION = maxDimension;

            // Scales by the longer side. For w=4000, h=3000 and max=1000, the factor is 0.25 and
            // the result is 1000×750.
            var scaleFactor = MAX_DIMENSION / Math.Max(w, h);

            Android.Graphics.Bitmap originalImage = Android.Graphics.BitmapFactory.DecodeFile(fileName);
            // Ceiling rounds fractional sizes up, so 333.3 becomes 334. Filtering is off.
            Android.Graphics.Bitmap resizedImage = Android.Graphics.Bitmap.CreateScaledBitmap(originalImage, (int)Math.Ceiling(w * scaleFactor), (int)Math.Ceiling(h * scaleFactor), false);

            using (var memStream = new MemoryStream())
            {
                // Re-encodes the scaled bitmap as JPEG at quality 90.
                await resizedImage.CompressAsync(Android.Graphics.Bitmap.CompressFormat.Jpeg, 90, memStream);
                objReturn = memStream.ToArray();
            }

            // Recycling frees both bitmaps' native pixel memory right away instead of waiting for
            // garbage collection.
            resizedImage.Recycle();
            resizedImage.Dispose();
            originalImage.Recycle();
            originalImage.Dispose();

            return objReturn;
        }
    }
}
