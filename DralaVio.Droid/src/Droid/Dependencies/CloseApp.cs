using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DralaVio.Common;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Droid.Dependencies.CloseApp))]

namespace DralaVio.Droid.Dependencies
{
    public class CloseApp : ICloseApp
    {
        public void closeApp()
        {
            var activity = (Activity)Forms.Context;
            // FinishAffinity closes this activity and the ones below it in the task before the
            // process is ended.
            activity.FinishAffinity();
            Process.KillProcess(Process.MyPid());
        }
    }
}
