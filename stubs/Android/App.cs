// Stand-in for Android.App of Mono.Android: activities and the application, driven by the host through the Host* hooks.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }

    public enum Result { Canceled = 0, Ok = -1 }

    public class Activity : Context
    {
        public bool IsFinishing { get; private set; }

        public void HostCreate(Bundle b) => OnCreate(b);
        public void HostStart() => OnStart();
        public void HostResume() => OnResume();
        public void HostPause() => OnPause();
        public void HostStop() => OnStop();
        public void HostRestart() => OnRestart();
        public void HostActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        protected virtual void OnCreate(Bundle savedInstanceState) { foreach (var c in AndroidHost.Callbacks.ToArray()) c.OnActivityCreated(this, savedInstanceState); }
        protected virtual void OnStart() { foreach (var c in AndroidHost.Callbacks.ToArray()) c.OnActivityStarted(this); }
        protected virtual void OnResume() { foreach (var c in AndroidHost.Callbacks.ToArray()) c.OnActivityResumed(this); }
        protected virtual void OnPause() { foreach (var c in AndroidHost.Callbacks.ToArray()) c.OnActivityPaused(this); }
        protected virtual void OnStop() { foreach (var c in AndroidHost.Callbacks.ToArray()) c.OnActivityStopped(this); }
        protected virtual void OnRestart() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        /// <summary>
        /// Returns true for every feature without checking it, unlike Android, where the result
        /// tells whether the feature is supported.
        /// </summary>
        public bool RequestWindowFeature(Android.Views.WindowFeatures featureId) => true;
        /// <summary>
        /// Ignores the layout id and inflates nothing, unlike Android, which builds the layout and
        /// makes it the activity's content.
        /// </summary>
        public void SetContentView(int layoutResId) { }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            AndroidHost.Record(intent.Describe());
            AndroidHost.RequestActivityForResult(this, intent, requestCode);
        }

        /// <summary>
        /// Only records the request code. Android also finishes the activity that was started with
        /// that request code.
        /// </summary>
        public void FinishActivity(int requestCode) => AndroidHost.Record("finishActivity: " + requestCode);
        /// <summary>
        /// Only sets IsFinishing, and no pause, stop or destroy callbacks follow, unlike Android,
        /// which goes on to end the activity.
        /// </summary>
        public void Finish() => IsFinishing = true;
        public void FinishAffinity() { IsFinishing = true; AndroidHost.Record("finishAffinity"); }
    }

    public class Application : Context
    {
        static Context s_context;

        protected Application(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            Current = this;
            s_context = this;
        }

        public static Context Context => s_context ??= new AppContext();
        public static Application Current { get; private set; }

        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => AndroidHost.Callbacks.Add(callback);
        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => AndroidHost.Callbacks.Remove(callback);

        sealed class AppContext : Context { }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }
}
