using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using DralaVio.Common;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Droid.Dependencies.DeviceOrientation))]

namespace DralaVio.Droid.Dependencies
{
    public class DeviceOrientation : IDeviceOrientation
    {
        #region Constructors

        public DeviceOrientation()
        { }

        #endregion

        #region Public Methods

        public bool IsLandscape()
        {
            // Rotation is measured from the device's natural orientation, so 90 and 270 mean
            // landscape only on devices that are naturally portrait.
            IWindowManager wm = Application.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var rotation = wm.DefaultDisplay.Rotation;
            var isLandscape = rotation == SurfaceOrientation.Rotation90 || rotation == SurfaceOrientation.Rotation270; ;
            return isLandscape;
        }

        public bool IsPortrait()
        {
            // Every rotation that is not landscape counts as portrait, including 0 and 180.
            return !IsLandscape();
        }

        #endregion
    }
}
