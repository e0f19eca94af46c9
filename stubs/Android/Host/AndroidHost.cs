// Stand-in for the Android device and OS around the app: its storage root, assets, network, display and the
// effects (toasts, speech, intents, broadcasts, process kill) that the host shows instead of another app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;

namespace Android.Host
{
    public static class AndroidHost
    {
        static string s_deviceRoot, s_assetsRoot;
        internal static readonly List<Application.IActivityLifecycleCallbacks> Callbacks = new();

        public static string DeviceRoot
        {
            get => s_deviceRoot ??= Path.GetFullPath(System.Environment.GetEnvironmentVariable("DRALAVIO_DEVICE_ROOT") ?? "./device");
            set => s_deviceRoot = value;
        }

        public static string AssetsRoot
        {
            get => s_assetsRoot ??= Path.Combine(AppContext.BaseDirectory, "Assets");
            set => s_assetsRoot = value;
        }

        public static bool NetworkConnected { get; set; } = true;
        public static Android.Views.SurfaceOrientation Rotation { get; set; }
        public static List<string> Records { get; } = new();
        public static event Action<string> Recorded;
        public static bool ProcessKilled { get; private set; }
        public static event Action<Activity, Intent> ActivityRequested;
        public static event Action<Activity, Intent, int> ActivityForResultRequested;
        public static IReadOnlyList<Application.IActivityLifecycleCallbacks> LifecycleCallbacks => Callbacks;

        internal static void Record(string line)
        {
            lock (Records) Records.Add(line);
            Recorded?.Invoke(line);
        }

        /// <summary>The app's process has ended: a later start in this .NET process begins as a fresh process on the device.</summary>
        public static void EndProcess()
        {
            Callbacks.Clear();
            lock (Records) Records.Clear();
            ProcessKilled = false;
            NetworkConnected = true;
        }

        internal static void Kill(int pid) { ProcessKilled = true; Record("kill: " + pid); }
        internal static void RequestActivity(Activity from, Intent intent) => ActivityRequested?.Invoke(from, intent);
        internal static void RequestActivityForResult(Activity from, Intent intent, int code) => ActivityForResultRequested?.Invoke(from, intent, code);

        /// <summary>
        /// Receivers are found by reflection among types marked [BroadcastReceiver] and called at
        /// once, each as a new instance on the calling thread. Android delivers a broadcast later
        /// on the main thread and also reaches receivers registered at run time.
        /// </summary>
        public static void Broadcast(Context context, Intent intent)
        {
            foreach (var type in AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android")).SelectMany(a => a.GetTypes()))
                if (type.IsDefined(typeof(BroadcastReceiverAttribute), false) && type.GetCustomAttributes(typeof(IntentFilterAttribute), false)
                    .Cast<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)))
                    ((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(context, intent);
        }
    }
}
