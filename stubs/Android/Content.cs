// Stand-in for Android.Content (+ .PM, .Res) of Mono.Android: contexts, intents, clipboard, package info and assets
// on the host's device folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Host;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute { }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string ClipboardService = "clipboard";
        public const string WindowService = "window";
        public const string ConnectivityService = "connectivity";
        public const string AudioService = "audio";
        static readonly ClipboardManager s_clipboard = new();
        static readonly Android.Media.AudioManager s_audio = new();

        protected Context() { }
        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public Res.AssetManager Assets { get; } = new();
        public PM.PackageManager PackageManager { get; } = new();
        public string PackageName => PM.PackageManager.Manifest?.Root.Attribute("package")?.Value;

        public Java.Lang.Object GetSystemService(string name) => name switch
        {
            ClipboardService => s_clipboard,
            WindowService => new Android.Views.WindowManager(),
            ConnectivityService => new Android.Net.ConnectivityManager(),
            AudioService => s_audio,
            _ => null,
        };

        public Java.IO.File GetDatabasePath(string name) => new Java.IO.File(Path.Combine(AndroidHost.DeviceRoot, "databases", name));
        public Res.TypedArray ObtainStyledAttributes(int[] attrs) => new();

        public void StartActivity(Intent intent)
        {
            if (!(this is Android.App.Activity) && !intent.Flags.HasFlag(ActivityFlags.NewTask))
                throw new Java.Lang.Exception("AndroidRuntimeException: Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
            // An intent with no component type is only recorded and never resolved. Android
            // resolves implicit intents to a matching activity and throws
            // ActivityNotFoundException when none matches.
            if (intent.ComponentType != null) AndroidHost.RequestActivity(this as Android.App.Activity, intent);
            else AndroidHost.Record(intent.Describe());
        }

        public void SendBroadcast(Intent intent)
        {
            AndroidHost.Record("broadcast: " + intent.Action);
            HostLooper.Main.Post(_ => AndroidHost.Broadcast(Android.App.Application.Context, intent), null);
        }
    }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, ClearWhenTaskReset = 0x80000 }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
        public override string ToString() => PackageName + "/" + ClassName;
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";

        public Intent(string action) { Action = action; }
        /// <summary>
        /// The context is ignored, so Component stays null. On Android this constructor sets the
        /// component from the context's package and the class.
        /// </summary>
        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public Type ComponentType { get; }
        public string Action { get; }
        public IDictionary<string, object> Extras { get; } = new Dictionary<string, object>();
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public ComponentName Component { get; private set; }

        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, IParcelable value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, Java.IO.ISerializable value) { Extras[name] = value; return this; }
        public Intent PutStringArrayListExtra(string name, IList<string> value) { Extras[name] = value; return this; }
        public IList<string> GetStringArrayListExtra(string name) => Extras.TryGetValue(name, out var v) ? v as IList<string> : null;
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }

        internal string Describe() => $"intent: {Action} {Data} {{{string.Join(", ", Extras.Select(e => e.Key + "=" + e.Value))}}}";
    }

    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }
    }

    public class ClipData : Java.Lang.Object
    {
        readonly Item[] _items;
        ClipData(params Item[] items) { _items = items; }
        public static ClipData NewPlainText(string label, string text) => new(new Item(text));
        public Item GetItemAt(int index) => _items[index];

        public class Item : Java.Lang.Object
        {
            public Item(string text) { Text = text; }
            public string Text { get; }
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public enum Permission { Granted = 0, Denied = -1 }

    [Flags]
    public enum PackageInfoFlags { }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureMicrophone = "android.hardware.microphone";
        // The host phone has a microphone (dictation comes from the host's `say` command).
        public bool HasSystemFeature(string featureName) => featureName == FeatureMicrophone;
        static readonly Lazy<XDocument> s_manifest = new(() =>
        {
            var path = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
            return File.Exists(path) ? XDocument.Load(path) : null;
        });

        internal static XDocument Manifest => s_manifest.Value;

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            // Only the app's own package, read from the manifest, is known here, and any other
            // name throws. The exception here is a plain Java.Lang.Exception, unlike Android's
            // PackageManager.NameNotFoundException type.
            if (Manifest?.Root.Attribute("package")?.Value != packageName)
                throw new Java.Lang.Exception("NameNotFoundException: " + packageName);
            return new PackageInfo { VersionName = Manifest.Root.Attribute(android + "versionName")?.Value };
        }
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        /// <summary>
        /// Reads from the host's assets folder. A missing file throws .NET's FileNotFoundException,
        /// not Java.IO.FileNotFoundException as on Android.
        /// </summary>
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(AndroidHost.AssetsRoot, fileName));
    }

    public class TypedArray : Java.Lang.Object
    {
        /// <summary>
        /// Always returns defValue, whatever the styled attributes hold. Android reads the
        /// attribute's color value.
        /// </summary>
        public Android.Graphics.Color GetColor(int index, Android.Graphics.Color defValue) => defValue;
    }
}
