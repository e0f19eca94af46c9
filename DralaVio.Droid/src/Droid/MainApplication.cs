/*
 * Keeps the CrossCurrentActivity plugin pointed at the foreground activity. The application
 * registers itself for activity lifecycle callbacks in OnCreate and unregisters in OnTerminate.
 * The activity is recorded when it is created, started or resumed, and the other lifecycle
 * callbacks do nothing.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Plugin.CurrentActivity;

namespace DralaVio.Droid

{
    [global::Android.App.Application]
    public class MainApplication : Android.App.Application, Android.App.Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Xamarin needs this handle-and-ownership constructor to wrap the Java-created application
        /// instance.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transer) : base(handle, transer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // Passing this makes the application itself receive every activity's lifecycle events.
            RegisterActivityLifecycleCallbacks(this);
        }

        public override void OnTerminate()
        {
            base.OnTerminate();

            UnregisterActivityLifecycleCallbacks(this);
        }

        /// <summary>
        /// Setting the activity on create, start and resume keeps the plugin's reference current as
        /// activities come to the foreground.
        /// </summary>
        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityDestroyed(Activity activity)
        {
            return;
        }

        public void OnActivityPaused(Activity activity)
        {
            return;
        }

        public void OnActivityResumed(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
            return;
        }

        public void OnActivityStarted(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(Activity activity)
        {
            return;
        }
    }
}
