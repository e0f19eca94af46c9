// Stand-in for Xam.Plugin.Media (Plugin.Media, Plugin.Media.Abstractions): the device's camera and gallery.
// A photo or video is the file the host names through MediaHost; it is copied under the device's Pictures folder,
// a camera photo of PhotoSize.Custom scaled to CustomPhotoSize percent and encoded at CompressionQuality.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using SkiaSharp;

namespace Plugin.Media.Abstractions
{
    public enum CameraDevice { Rear, Front }
    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }
    public enum VideoQuality { Low, Medium, High }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CustomPhotoSize { get; set; } = 100;
        public int CompressionQuality { get; set; } = 100;
    }

    public class StoreMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
    }

    public class StoreCameraMediaOptions : StoreMediaOptions
    {
        public CameraDevice DefaultCamera { get; set; }
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CustomPhotoSize { get; set; } = 100;
        public int CompressionQuality { get; set; } = 100;
        public bool SaveToAlbum { get; set; }
        public bool? AllowCropping { get; set; }
    }

    public class StoreVideoOptions : StoreCameraMediaOptions
    {
        public VideoQuality Quality { get; set; } = VideoQuality.High;
        public TimeSpan DesiredLength { get; set; } = TimeSpan.FromMinutes(10);
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path) { Path = path; }
        public string Path { get; }
        /// <summary>
        /// AlbumPath is always the same as Path here; the plugin gives the album copy's location
        /// when SaveToAlbum is set.
        /// </summary>
        public string AlbumPath => Path;
        public Stream GetStream() => File.OpenRead(Path);
        public void Dispose() { }
    }

    public interface IMedia
    {
        Task<bool> Initialize();
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsPickPhotoSupported { get; }
        bool IsTakeVideoSupported { get; }
        bool IsPickVideoSupported { get; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
        Task<MediaFile> TakeVideoAsync(StoreVideoOptions options);
        Task<MediaFile> PickVideoAsync();
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new MediaImplementation();
    }

    public class MediaImplementation : IMedia
    {
        public Task<bool> Initialize() => Task.FromResult(true);
        /// <summary>
        /// Every availability and support flag is a fixed true in this stub, whereas the plugin
        /// reports what the device offers.
        /// </summary>
        public bool IsCameraAvailable => true;
        public bool IsTakePhotoSupported => true;
        public bool IsPickPhotoSupported => true;
        public bool IsTakeVideoSupported => true;
        public bool IsPickVideoSupported => true;
        /// <summary>
        /// Only Directory, Name and a Custom PhotoSize take effect here; unlike the plugin,
        /// DefaultCamera, SaveToAlbum, AllowCropping and the other sizes are ignored.
        /// </summary>
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Fetch(options?.Directory, options?.Name, options);
        /// <summary>
        /// The pick options are ignored, so a picked photo is copied at its own size, while the
        /// plugin applies PhotoSize and CompressionQuality to picks too.
        /// </summary>
        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Fetch(null, null);
        public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options) => Fetch(options?.Directory, options?.Name);
        public Task<MediaFile> PickVideoAsync() => Fetch(null, null);

        // Waits for the host's file, then copies it to Pictures/<directory>/<name>, numbered if that name is taken.
        static async Task<MediaFile> Fetch(string directory, string name, StoreCameraMediaOptions photo = null)
        {
            string source = await MediaHost.Wait().ConfigureAwait(false);
            if (source == null) return null;
            string folder = Path.Combine(MediaHost.PicturesRoot, directory ?? "");
            Directory.CreateDirectory(folder);
            string file = string.IsNullOrEmpty(name) ? Path.GetFileName(source) : name;
            string target = Path.Combine(folder, file);
            for (int i = 1; File.Exists(target); i++)
                target = Path.Combine(folder, Path.GetFileNameWithoutExtension(file) + "_" + i + Path.GetExtension(file));
            if (photo?.PhotoSize == PhotoSize.Custom) Scale(source, target, photo.CustomPhotoSize, photo.CompressionQuality);
            else File.Copy(source, target);
            return new MediaFile(Path.GetFullPath(target));
        }

        static void Scale(string source, string target, int percent, int quality)
        {
            using var picture = SKBitmap.Decode(source);
            using var scaled = picture.Resize(new SKImageInfo(picture.Width * percent / 100, picture.Height * percent / 100), SKFilterQuality.High);
            using var image = SKImage.FromBitmap(scaled);
            using var data = image.Encode(SKEncodedImageFormat.Jpeg, quality);
            File.WriteAllBytes(target, data.ToArray());
        }
    }

    // The host's hand on the camera/gallery: it names the picture file for the pending (or next) request.
    public static class MediaHost
    {
        static readonly object gate = new object();
        static TaskCompletionSource<string> pending;
        static string kept;

        public static string PicturesRoot { get; set; } =
            Path.Combine(Environment.GetEnvironmentVariable("DRALAVIO_DEVICE_ROOT") ?? "./device", "Pictures");
        public static bool IsWaiting { get { lock (gate) return pending != null; } }
        public static event Action Requested;

        // Completes the pending TakePhotoAsync/PickPhotoAsync, or is kept for the next one.
        public static void Supply(string path)
        {
            TaskCompletionSource<string> t;
            lock (gate) { t = pending; pending = null; if (t == null) kept = path; }
            t?.SetResult(path);
        }

        // Completes the pending request with null (user cancelled); with none pending, drops a kept file.
        public static void Cancel()
        {
            TaskCompletionSource<string> t;
            lock (gate) { t = pending; pending = null; kept = null; }
            t?.SetResult(null);
        }

        internal static Task<string> Wait()
        {
            TaskCompletionSource<string> t;
            lock (gate)
            {
                if (kept != null) { string p = kept; kept = null; return Task.FromResult(p); }
                t = pending = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            }
            Requested?.Invoke();
            return t.Task;
        }
    }
}
