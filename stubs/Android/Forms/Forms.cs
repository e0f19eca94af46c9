// Stand-in for Xamarin.Forms.Platform.Android's Forms.Init and platform services: the UI thread is the host's
// looper, properties persist under the device root, and leaf views are measured by a plain text-size estimate.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Host;
using Xamarin.Forms.Internals;

[assembly: Xamarin.Forms.Dependency(typeof(Xamarin.Forms.Platform.Android.ResourcesProvider))]
[assembly: Xamarin.Forms.Dependency(typeof(Xamarin.Forms.Platform.Android.Deserializer))]

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportCellAttribute : HandlerAttribute
    {
        public ExportCellAttribute(Type handler, Type target) : base(handler, target) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportImageSourceHandlerAttribute : HandlerAttribute
    {
        public ExportImageSourceHandlerAttribute(Type handler, Type target) : base(handler, target) { }
    }

    public static class Forms
    {
        public static global::Android.Content.Context Context { get; private set; }
        static bool s_initialized;

        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Context = activity;
            if (s_initialized) return;
            Device.PlatformServices = new Platform.Android.AndroidPlatformServices();
            Device.Info = new Platform.Android.AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute), typeof(ExportCellAttribute), typeof(ExportImageSourceHandlerAttribute) });
            s_initialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    class AndroidDeviceInfo : DeviceInfo
    {
        public AndroidDeviceInfo()
        {
            CurrentOrientation = AndroidHost.Rotation is global::Android.Views.SurfaceOrientation.Rotation90 or global::Android.Views.SurfaceOrientation.Rotation270
                ? DeviceOrientation.Landscape : DeviceOrientation.Portrait;
        }

        /// <summary>
        /// The screen is fixed at 360 by 640 at scale 3, unlike Xamarin.Forms on Android, which
        /// reads the display metrics of the device.
        /// </summary>
        public override Size PixelScreenSize => new(360 * ScalingFactor, 640 * ScalingFactor);
        public override Size ScaledScreenSize => new(360, 640);
        public override double ScalingFactor => 3;
    }

    class LooperTicker : Ticker
    {
        Timer _timer;
        protected override void EnableTimer() => _timer = new Timer(_ => HostLooper.Main.Post(__ => SendSignals(-1), null), null, 16, 16);
        protected override void DisableTimer() { _timer?.Dispose(); _timer = null; }
    }

    class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient s_http = new();

        public bool IsInvokeRequired => !HostLooper.Main.IsMainThread;
        /// <summary>
        /// Always Light, unlike Xamarin.Forms on Android, which follows the system night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => HostLooper.Main.Post(_ => action(), null);

        public void StartTimer(TimeSpan interval, Func<bool> callback) =>
            Task.Delay(interval).ContinueWith(_ => HostLooper.Main.Post(__ => { if (callback()) StartTimer(interval, callback); }, null));

        public Ticker CreateTicker() => new LooperTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        /// <summary>
        /// Every name gives Color.Default, unlike Xamarin.Forms on Android, which resolves platform
        /// color names.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => s_http.GetStreamAsync(uri, cancellationToken);
        public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorageFile();
        public void QuitApplication() { }

        public void OpenUriAction(Uri uri) =>
            Forms.Context.StartActivity(new global::Android.Content.Intent(global::Android.Content.Intent.ActionView).SetData(global::Android.Net.Uri.Parse(uri.AbsoluteUri)));

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Default => typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Editor).IsAssignableFrom(targetElementType)
                || typeof(SearchBar).IsAssignableFrom(targetElementType) ? 18 : 14,
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 18,
            NamedSize.Large => 22,
            NamedSize.Body => 16,
            NamedSize.Caption => 12,
            NamedSize.Header => 96,
            NamedSize.Subtitle => 16,
            NamedSize.Title => 24,
            _ => throw new ArgumentOutOfRangeException(nameof(size)),
        };

        // Leaf views: text at about 0.55 em a character and 1.3 em a line, wrapped to the width constraint;
        // input controls get Android's 48 dp touch height.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = view switch
            {
                Label l => l.FormattedText?.ToString() ?? l.Text,
                Button b => b.Text,
                Entry e => string.IsNullOrEmpty(e.Text) ? e.Placeholder : e.Text,
                Editor e => string.IsNullOrEmpty(e.Text) ? e.Placeholder : e.Text,
                SearchBar s => string.IsNullOrEmpty(s.Text) ? s.Placeholder : s.Text,
                Picker p => p.SelectedItem?.ToString() ?? p.Title,
                DatePicker d => d.Date.ToString(d.Format),
                TimePicker t => DateTime.Today.Add(t.Time).ToString(t.Format),
                _ => null,
            };
            if (text == null && view is Image { Source: FileImageSource f } && File.Exists(f.File))
            {
                using var codec = SkiaSharp.SKCodec.Create(f.File);
                // Image pixels are divided by 3, the ScalingFactor above, so a 300 by 150 file
                // measures 100 by 50.
                if (codec != null) return new SizeRequest(new Size(codec.Info.Width / 3.0, codec.Info.Height / 3.0));
            }
            if (text == null) return new SizeRequest(view is Switch ? new Size(56, 48) : new Size(40, 40));
            double em = view.GetType().GetProperty("FontSize", typeof(double))?.GetValue(view) as double? ?? 14;
            // For example, a Button reading "Hello" at 14 em with no width limit is 5 × 14 × 0.55
            // + 16 = 54.5 wide. It has one line of 18.2, and the 48 minimum below applies because
            // 18.2 + 16 is only 34.2. Real Xamarin.Forms measures the native view instead.
            double width = text.Length * em * 0.55 + (view is Label ? 0 : 16);
            int lines = 0;
            foreach (var line in text.Split('\n'))
                lines += double.IsInfinity(widthConstraint) || widthConstraint <= 0 ? 1 : Math.Max(1, (int)Math.Ceiling(line.Length * em * 0.55 / widthConstraint));
            var size = new Size(double.IsInfinity(widthConstraint) ? width : Math.Min(width, widthConstraint), lines * em * 1.3);
            if (!(view is Label)) size.Height = Math.Max(size.Height + 16, 48);
            return new SizeRequest(size);
        }
    }

    class IsolatedStorageFile : IIsolatedStorageFile
    {
        static string Full(string path) => Path.Combine(AndroidHost.DeviceRoot, "files", path);
        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var dictionary = new ResourceDictionary();
            void Add(string key, NamedSize size) =>
                dictionary[key] = new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) } } };
            Add(Device.Styles.TitleStyleKey, NamedSize.Large);
            Add(Device.Styles.SubtitleStyleKey, NamedSize.Medium);
            Add(Device.Styles.BodyStyleKey, NamedSize.Default);
            Add(Device.Styles.CaptionStyleKey, NamedSize.Small);
            Add(Device.Styles.ListItemTextStyleKey, NamedSize.Medium);
            Add(Device.Styles.ListItemDetailTextStyleKey, NamedSize.Small);
            return dictionary;
        }
    }

    // Application.Current.Properties, kept as a DataContract XML file in the app's files folder.
    class Deserializer : IDeserializer
    {
        static string StoreFile => Path.Combine(AndroidHost.DeviceRoot, "files", "PropertyStore.forms");
        static readonly DataContractSerializer s_serializer = new(typeof(Dictionary<string, object>));

        public Task<IDictionary<string, object>> DeserializePropertiesAsync() => Task.Run(() =>
        {
            if (!File.Exists(StoreFile) || new FileInfo(StoreFile).Length == 0) return null;
            using var stream = File.OpenRead(StoreFile);
            return (IDictionary<string, object>)s_serializer.ReadObject(stream);
        });

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            properties = new Dictionary<string, object>(properties);
            return Task.Run(() =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(StoreFile));
                using (var stream = File.Create(StoreFile + ".tmp")) s_serializer.WriteObject(stream, properties);
                File.Move(StoreFile + ".tmp", StoreFile, true);
            });
        }
    }
}
