using Android.App;
using Android.Content;
using Android.Net;
using Android.Provider;
using DralaVio.Common;
using Xamarin.Forms;
using System.Threading.Tasks;
using Java.IO;
using Environment = Android.OS.Environment;
using Android.OS;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Droid.Dependencies.CameraProvider))]

namespace DralaVio.Droid.Dependencies
{
    /// <summary>
    /// All state is static, so only one capture can be pending: a second call replaces objFile and
    /// objTCS before the first result arrives.
    /// </summary>
    public class CameraProvider : ICameraProvider
    {
        /// <summary>
        /// The activity receiving the result must match this code before calling OnResult.
        /// </summary>
        public const int intCameraRequestCode = 102;
        public static File objFile;
        private static File objPictureDirectory;
        private static TaskCompletionSource<CameraResult> objTCS;

        public Task<CameraResult> TakePictureAsync()
        {
            objPictureDirectory = new File(Environment.GetExternalStoragePublicDirectory(Environment.DirectoryPictures), "WelveLiaX");

            if (!objPictureDirectory.Exists())
            {
                objPictureDirectory.Mkdirs();
            }

            // A GUID in the name gives every photo its own file, so earlier photos are never
            // overwritten.
            objFile = new File(objPictureDirectory, string.Format("photo_{0}.jpg", System.Guid.NewGuid()));

            var intent = new Intent(MediaStore.ActionImageCapture);
            // With ExtraOutput the camera app writes the full-size image to this file rather than
            // returning a thumbnail.
            intent.PutExtra(MediaStore.ExtraOutput, Uri.FromFile(objFile));

            var ma = (Activity)Forms.Context;
            ma.StartActivityForResult(intent, intCameraRequestCode);
            objTCS = new TaskCompletionSource<CameraResult>();

            return objTCS.Task;
        }

        /// <summary>
        /// Canceled completes with null, any other non-Ok code faults the task, and Ok returns the
        /// file the camera wrote. It always completes whichever task was created last.
        /// </summary>
        public static void OnResult(Result intResultCode)
        {
            if (intResultCode == Result.Canceled)
            {
                objTCS.TrySetResult(null);
            }
            else if (intResultCode != Result.Ok)
            {
                objTCS.TrySetException(new System.Exception("Unexpected error"));
            }
            else
            {
                var objResult = new CameraResult();
                objResult.Picture = ImageSource.FromFile(objFile.Path);
                objResult.FilePath = objFile.Path;
                objTCS.TrySetResult(objResult);
            }
        }
    }
}
