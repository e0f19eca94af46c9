using Android.Content;
using Android.Graphics;
using DralaVio.Common;
using System;
using System.IO;
using Xamarin.Forms;
using static Android.Graphics.Bitmap;
using static Android.Graphics.Paint;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Droid.Dependencies.MyOpenFile))]
[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Droid.Dependencies.MyResizeImage))]

namespace DralaVio.Droid.Dependencies
{
    public class MyOpenFile : Java.Lang.Object, IOpenFile
    {
        public MyOpenFile()
        { }

        public string GetTempPath()
        {
            return System.IO.Path.GetTempPath();
        }

        public void OpenHelp()
        {
            OpenFile("WelveLiaHelp.pdf");
        }

        public void OpenPDF(string filePath)
        {
            OpenFile(filePath);
        }

        /// <summary>
        /// filePath names an asset, not a disk path. The asset is copied to the root of external
        /// storage and opened in another app through a view intent.
        /// </summary>
        public void OpenFile(string filePath)
        {
            Stream objStream;

            MemoryStream objMemoryStream = new MemoryStream();
            // Nothing catches a missing asset here, so the exception reaches the caller.
            objStream = (Stream)Android.App.Application.Context.Assets.Open(filePath);
            objStream.CopyTo(objMemoryStream);
            byte[] aBuffer = objMemoryStream.ToArray();

            string extStorageState = Android.OS.Environment.ExternalStorageState;
            string strMimeType = "";
            string strExt = System.IO.Path.GetExtension(filePath);
            switch (strExt.ToLower())
            {
                case ".doc":
                case ".docx":
                    strMimeType = "application/msword";
                    break;
                case ".pdf":
                    strMimeType = "application/pdf";
                    break;
                case ".xls":
                case ".xlsx":
                    strMimeType = "application/vnd.ms-excel";
                    break;
                case ".jpg":
                case ".jpeg":
                case ".png":
                    strMimeType = "image/jpeg";
                    break;
                default:
                    strMimeType = "*/*";
                    break;
            }

            // "WelveLiaHelp.pdf" becomes "<external storage>/WelveLiaHelp.pdf". A filePath
            // containing folders needs those folders to exist, or WriteAllBytes throws.
            string strDestinationFilePath = Android.OS.Environment.ExternalStorageDirectory.Path + '/' + filePath;
            File.WriteAllBytes(strDestinationFilePath, aBuffer);

            Java.IO.File file = new Java.IO.File(strDestinationFilePath);
            file.SetReadable(true);

            Android.Net.Uri uri = Android.Net.Uri.FromFile(file);

            Intent intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(uri, strMimeType);
            // NewTask lets the viewer start from a context that is not an activity.
            // ClearWhenTaskReset removes the viewer when the task is reset.
            intent.SetFlags(
                ActivityFlags.NewTask |
                ActivityFlags.ClearWhenTaskReset);
            // StartActivity throws when no installed app handles the intent; the toast is shown
            // instead of crashing.
            try
            {
                Forms.Context.StartActivity(intent);
            }
            catch (Exception)
            {
                Android.Widget.Toast.MakeText(Forms.Context, "No Application Available to View PDF", Android.Widget.ToastLength.Short).Show();
            }
        }

    }

    /// <summary>
    /// Every method decodes the whole image first. Input that cannot be decoded yields an empty
    /// array, a default ratio, or false.
    /// </summary>
    public class MyResizeImage : IResizeImage
    {
        public MyResizeImage()
        { }

        /// <summary>
        /// A width or height of 0 is derived from the other, keeping the aspect ratio, so at least
        /// one must be non-zero. A 4000x3000 image with height 600 gets width 800. Output is always
        /// JPEG at intQuality (0-100).
        /// </summary>
        public byte[] ResizeImage(ref byte[] aImageData, int intQuality = 100, float dblWidth = 0, float dblHeight = 0)
        {
            var objImage = BitmapFactory.DecodeByteArray(aImageData, 0, aImageData.Length);
            if (objImage == null)
            {
                return new byte[0];
            }

            if (dblWidth == 0)
            {
                var dblRatio = (float)objImage.Width / (float)objImage.Height;
                dblWidth = dblHeight * dblRatio;
            }
            else if (dblHeight == 0)
            {
                var dblRatio = (float)objImage.Height / (float)objImage.Width;
                dblHeight = dblWidth * dblRatio;
            }

            // Sizes are truncated, so 533.3 becomes 533. With filtering off the scaling is faster
            // but coarser.
            var objResizedImage = Bitmap.CreateScaledBitmap(objImage, (int)dblWidth, (int)dblHeight, false);
            using (MemoryStream objMemoryStream = new MemoryStream())
            {
                objResizedImage.Compress(CompressFormat.Jpeg, intQuality, objMemoryStream);
                return objMemoryStream.ToArray();
            }
        }

        /// <summary>
        /// Draws a black 250x30-pixel box at the top-left with a red border and a divider at x=145.
        /// The date goes at x=5 and the time at x=150 in white, and the result is re-encoded as
        /// JPEG at quality 100. The sizes are in image pixels, so the stamp looks smaller on larger
        /// photos.
        /// </summary>
        public byte[] StampImage(ref byte[] aImageData)
        {
            float left = 0;
            float top = 0;
            float right = 250;
            float bottom = 30;
            float border = 5;
            float xvalue = 150;
            float txtHeight = 0;

            var objImage = BitmapFactory.DecodeByteArray(aImageData, 0, aImageData.Length);
            if (objImage == null)
            {
                return new byte[0];
            }

            // Decoded bitmaps are immutable, and a Canvas needs a mutable copy to draw on.
            var mutableBitmap = objImage.Copy(Config.Argb8888, true);
            var canvas = new Canvas(mutableBitmap);

            var paint = new Paint();
            paint.AntiAlias = true;
            paint.Color = Android.Graphics.Color.Black;
            paint.SetStyle(Paint.Style.Fill);
            canvas.DrawRect(left, top, right, bottom, paint);

            paint = new Paint();
            paint.AntiAlias = true;
            paint.Color = Android.Graphics.Color.Red;
            paint.SetStyle(Paint.Style.Stroke);
            paint.StrokeWidth = 2f;

            canvas.DrawRect(left, top, right, bottom, paint);
            canvas.DrawLine(xvalue - 5, top, xvalue - 5, bottom, paint);
            // With top 0, this line lies at y=30, on the box's bottom edge.
            canvas.DrawLine(left, top + bottom, right, top + bottom, paint);

            paint = new Paint();
            paint.AntiAlias = true;
            paint.TextSize = 24;
            paint.FakeBoldText = true;
            paint.SetStyle(Paint.Style.Fill);
            paint.Color = Android.Graphics.Color.White;

            // The measured width of "yY" is used as the text baseline y for both strings.
            var txtSpace = paint.MeasureText("yY");
            // In custom formats "/" and ":" become the current culture's date and time separators.
            // Local time is read separately for the date and the time.
            string txtDate = System.DateTime.Now.ToString("dd/MM/yyyy");
            string txtTime = System.DateTime.Now.ToString("HH:mm:ss");

            txtHeight = txtHeight + txtSpace;
            canvas.DrawText(txtDate, border, txtHeight, paint);
            canvas.DrawText(txtTime, xvalue, txtHeight, paint);

            using (MemoryStream objMemoryStream = new MemoryStream())
            {
                mutableBitmap.Compress(CompressFormat.Jpeg, 100, objMemoryStream);
                return objMemoryStream.ToArray();
            }
        }

        public double GetImageAspectRatioV(ref byte[] aImageData)
        {
            // Height over width, so 4000x3000 gives 0.75. The default is returned when the bytes
            // cannot be decoded.
            double dblRatio = 0.75;

            var objImage = BitmapFactory.DecodeByteArray(aImageData, 0, aImageData.Length);
            if (objImage != null)
            {
                dblRatio = (double)objImage.Height / (double)objImage.Width;
            }
            return dblRatio;
        }

        public double GetImageAspectRatioH(ref byte[] aImageData)
        {
            // Width over height, so 4000x3000 gives about 1.333. The default 1.22 is returned when
            // decoding fails.
            double dblRatio = 1.22;

            var objImage = BitmapFactory.DecodeByteArray(aImageData, 0, aImageData.Length);
            if (objImage != null)
            {
                dblRatio = (double)objImage.Width / (double)objImage.Height;
            }
            return dblRatio;
        }

        /// <summary>
        /// Returns false and sets both sizes to 0 when the bytes cannot be decoded.
        /// </summary>
        public bool GetImageSize(ref byte[] aImageData, ref int intWidth, ref int intHeight)
        {
            bool blnResult;
            var objImage = BitmapFactory.DecodeByteArray(aImageData, 0, aImageData.Length);

            if (objImage != null)
            {
                blnResult = true;
                intWidth = objImage.Width;
                intHeight = objImage.Height;
            }
            else
            {
                blnResult = false;
                intWidth = 0;
                intHeight = 0;
            }
            return blnResult;
        }
    }
}
