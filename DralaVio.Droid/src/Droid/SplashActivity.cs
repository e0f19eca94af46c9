using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Timer = System.Timers.Timer;

namespace DralaVio.Droid
{
    /// <summary>
    /// NoHistory drops the splash from the back stack, so Back from MainActivity does not return
    /// here.
    /// </summary>
    [Activity(Label = "Lifespan Projects", Icon = "@drawable/ic_launcher", Theme = "@style/MainTheme", MainLauncher = true, NoHistory = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class SplashActivity : Activity
    {
        private Timer mTimer;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Splash);

            mTimer = new Timer();
            // The interval is in milliseconds, so MainActivity starts about 100 ms after the
            // splash layout is set.
            mTimer.Interval = 100;
            mTimer.Elapsed += OnTimer_Elapsed;
            mTimer.Start();
        }

        /// <summary>
        /// This runs on a timer thread. Stopping first keeps the repeating timer from starting
        /// MainActivity again on a later tick.
        /// </summary>
        private void OnTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            mTimer.Stop();
            StartActivity(new Intent(this, typeof(MainActivity)));
        }
    }
}
