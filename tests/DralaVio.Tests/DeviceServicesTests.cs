/*
 * Drives the booted app through its device-facing services: speech, dictation, closing, network
 * state, clipboard, rotation, photos, a broadcast, the daily log, image resizing and metadata, and
 * file-system folders and assets. Each test boots its own Device, then either issues host commands
 * through Run, naming screen items by number with N, or takes a service from DependencyService and
 * calls it directly. SignedIn and Open replay the shared setup command sequences, Jpeg writes a
 * solid test photo and Shown decodes the image on screen.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Host;
using DralaVio.Common;
using DralaVio.Core.Dependency;
using DralaVio.Core.Modules;
using DralaVio.Pages;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace DralaVio.Tests
{
    public class DeviceServicesTests
    {
        [Fact]
        public void SpeechCommentarySpeaksAlertsAndTappedLabels()
        {
            using var d = SignedIn();
            // Speech commentary is still off here, so the close prompt must come up without any
            // spoken line.
            d.Run("tap " + d.N("Settings"), "answer Close this App");
            Assert.DoesNotContain("speak:", d.Screen);
            d.Run("answer No");
            // Turns commentary on through Settings, then raises the same close prompt again so
            // that its alert text is spoken this time.
            d.Run("tap " + d.N("Settings"), "answer Enable Speech Commentary", "tap " + d.N("Settings"), "answer Close this App");
            Assert.Contains("speak: When NOT in Use, it is Highly Recommended", d.Screen);
            // After signing out, the check moves to the sign-in screen, where tapping an ordinary
            // label must be spoken as well as alerts.
            d.Run("answer No", "tap " + d.N("Sign out"));
            d.Run("tap " + d.N("Sign in"));
            d.Run("tap " + d.N("Keep me signed in"));
            Assert.Contains("speak: Keep me signed in", d.Screen);
        }

        [Fact]
        public void DictationFillsTheCommentsThroughActivityResult101()
        {
            using var d = Open(dictation: true);
            d.Run("tap " + d.N("SCHEDULE OF RATES"), "answer (√) STAGE 2");
            d.Run("row " + d.N("AIRBRICK"));
            d.Run("tap " + d.N("Begin Dictation"));
            Assert.Contains("intent: android.speech.action.RECOGNIZE_SPEECH", d.Screen);
            // Each say command answers the pending recognition; the expected text shows each
            // phrase capitalised and closed with a full stop, the second appended after two
            // spaces.
            d.Run("say the airbrick is cracked", "tap " + d.N("Begin Dictation"), "say why is it cracked");
            Assert.Contains("editor: \"The airbrick is cracked.  Why is it cracked?\"", d.Screen);
        }

        [Fact]
        public void CloseThisAppFinishesTheActivityAndEndsTheProcess()
        {
            using var d = SignedIn();
            d.Run("tap " + d.N("Settings"), "answer Close this App", "answer Yes");
            Assert.True(d.Host.Ended);
            Assert.True(d.Host.Activity.IsFinishing);
            // The screen must show finishAffinity and, on the next line, a kill of this test
            // process's id; carriage returns are stripped so line endings don't matter.
            Assert.Contains("finishAffinity\nkill: " + Environment.ProcessId, d.Screen.Replace("\r", ""));
        }

        [Fact]
        public void WithoutNetworkSyncAndSignInSayNotConnected()
        {
            using var d = SignedIn();
            const string alert = "ALERT PrivoVo: Your Android Tablet is NOT Connected to the Internet";
            d.Run("network off", "tap " + d.N("Sync"));
            Assert.Contains(alert, d.Screen);
            d.Run("answer OK", "tap " + d.N("Sign out"));
            d.Run("tap " + d.N("Sign in"));
            Assert.Contains(alert, d.Screen);
            d.Run("network on", "answer OK", "tap " + d.N("Sign in"));
            Assert.IsType<LoginPage>(d.Host.CurrentPage);
        }

        [Fact]
        public void ClipboardAndOrientationAnswerFromTheDevice()
        {
            using var d = new Device(withApi: false);
            d.Boot();
            UserInterface.SetClipboardText("Chapter 3");
            Assert.Equal("Chapter 3", UserInterface.GetClipboardText());
            UserInterface.ClearClipboardText();
            Assert.Equal("", UserInterface.GetClipboardText());
            try
            {
                // Rotations of 90 and 270 degrees count as landscape and 0 and 180 as portrait,
                // and the two answers must always be opposite.
                foreach (var (rotation, landscape) in new[] { (Android.Views.SurfaceOrientation.Rotation0, false), (Android.Views.SurfaceOrientation.Rotation90, true),
                                                             (Android.Views.SurfaceOrientation.Rotation180, false), (Android.Views.SurfaceOrientation.Rotation270, true) })
                {
                    // AndroidHost.Rotation is static, so the finally block puts it back to
                    // Rotation0 for the next test; tests in this assembly run one at a time.
                    AndroidHost.Rotation = rotation;
                    Assert.Equal((landscape, !landscape), (UserInterface.IsOrientationLandscape(), UserInterface.IsOrientationPortrait()));
                }
            }
            finally { AndroidHost.Rotation = Android.Views.SurfaceOrientation.Rotation0; }
        }

        [Fact]
        public void PhotosAreStampedWithTheSettingAndPickedOnesResized()
        {
            using var d = Open(dictation: false);
            string photo = Jpeg(d, 2000, 1000);
            General.PhotoStamp = true;
            d.Run("tap " + d.N("RESIDENCE"), "answer (√) Tenant's White Appliances Assessment");
            d.Run("tap " + d.N("Part 1"));
            d.Run("tap " + d.N("Camera"), "photo " + photo);
            var (stamped, image) = Shown(d);
            Assert.Equal((500, 250), (stamped.Width, stamped.Height));          // the camera takes it at the app's 25%
            Assert.True(Dark(stamped.GetPixel(200, 3)) && Dark(stamped.GetPixel(3, 15)), "black date box at the top left");
            Assert.True(stamped.GetPixel(145, 20).Red > 200 && stamped.GetPixel(145, 20).Green < 80, "red divider at x=145");
            Assert.True(Sky(stamped.GetPixel(400, 100)), "the rest of the photo unchanged");
            // The on-screen image gets a positive width request and a height request of exactly
            // half of it, the 2:1 ratio of the 2000 by 1000 photo.
            Assert.Equal((true, image.WidthRequest * 0.5), (image.WidthRequest > 0, image.HeightRequest));
            // The Media stub copies a picked photo unchanged, so the 180 by 90 size checked next
            // must come from the app's own resizing.
            d.Run("tap " + d.N("Sel"), "photo " + photo);
            var (picked, _) = Shown(d);
            Assert.Equal((180, 90), (picked.Width, picked.Height));
            Assert.False(Dark(picked.GetPixel(5, 5)));
        }

        [Fact]
        public void WhqsBroadcastBringsMainActivityForward()
        {
            using var d = new Device(withApi: false);
            d.Boot();
            var before = d.Host.Activity;
            // The broadcast must bring up a new MainActivity without an exception on screen, and
            // with nobody signed in it still shows the login page.
            d.Run("broadcast com.quareto.mobile.whqs");
            Assert.DoesNotContain("exception", d.Screen);
            Assert.NotSame(before, d.Host.Activity);
            Assert.Equal("MainActivity", d.Host.Activity.GetType().Name);
            Assert.IsType<LoginPage>(d.Host.CurrentPage);
        }

        [Fact]
        public void LoggerWritesTheDaysFileOnlyWhenTheLogFolderExists()
        {
            using var d = new Device(withApi: false);
            d.Boot();
            var logger = DependencyService.Get<ILogger>(DependencyFetchTarget.NewInstance);
            string folder = Path.Combine(DependencyService.Get<IFileSystem>().FolderPathImages, "LOG");
            // The logger is enabled only while the LOG folder under the images folder exists, and
            // here it does not yet.
            Assert.False(logger.IsEnabled());
            logger.WriteLog("INFO", "not written");
            Assert.False(Directory.Exists(folder));
            Directory.CreateDirectory(folder);
            Assert.True(logger.IsEnabled());
            logger.WriteLog("ERROR", "sync failed", new InvalidOperationException("no route"));
            string text = File.ReadAllText(Path.Combine(folder, $"LSH_{DateTime.Today:yyyy_MM_dd}.log"));
            // Expected layout: an hh:mm:ss time, the level and the message joined by ' - ', an
            // empty line, then the exception's type and message; \r? accepts either line ending.
            Assert.Matches(@"^\d\d:\d\d:\d\d - ERROR - sync failed\r?\n\r?\nSystem.InvalidOperationException: no route", text);
        }

        /// <summary>
        /// A side given as 0 is derived from the source aspect and truncated: 2000x1500 at height
        /// 600 gives 600 × 2000 / 1500 = 800 wide, and 1000x333 at width 100 gives 33.3, so 33;
        /// with both sides given, as 64 by 64, both are used whatever the aspect.
        /// </summary>
        [Theory]
        [InlineData(2000, 1500, 0, 600, 800, 600)]
        [InlineData(2000, 1500, 180, 0, 180, 135)]
        [InlineData(1000, 333, 100, 0, 100, 33)]
        [InlineData(2000, 1500, 64, 64, 64, 64)]
        public void ResizeImageFillsTheMissingSideByAspectAndTruncates(int w, int h, float width, float height, int expectW, int expectH)
        {
            using var d = new Device(withApi: false);
            d.Boot();
            var resize = DependencyService.Get<IResizeImage>();
            byte[] data = File.ReadAllBytes(Jpeg(d, w, h));
            // The service takes the bytes by ref; SKCodec reads only the result's header for its
            // format and size.
            using var result = SKCodec.Create(new MemoryStream(resize.ResizeImage(ref data, 80, width, height)));
            Assert.Equal((SKEncodedImageFormat.Jpeg, expectW, expectH), (result.EncodedFormat, result.Info.Width, result.Info.Height));
        }

        [Fact]
        public void ImageRulesGiveDefaultsForBytesThatAreNoImage()
        {
            using var d = new Device(withApi: false);
            d.Boot();
            var resize = DependencyService.Get<IResizeImage>();
            byte[] junk = { 1, 2, 3 };
            // Both start at 9 so the check proves GetImageSize writes 0 into them instead of
            // leaving them alone.
            int w = 9, h = 9;
            Assert.Empty(resize.ResizeImage(ref junk, 100, 100, 0));
            Assert.Empty(resize.StampImage(ref junk));
            Assert.Equal((0.75, 1.22), (resize.GetImageAspectRatioV(ref junk), resize.GetImageAspectRatioH(ref junk)));
            Assert.Equal((false, 0, 0), (resize.GetImageSize(ref junk, ref w, ref h), w, h));
        }

        [Fact]
        public void ImageMetaReadsBoundsAndScalesTheLongerSideDown()
        {
            using var d = new Device(withApi: false);
            d.Boot();
            var meta = DependencyService.Get<IImageMeta>();
            string big = Jpeg(d, 1500, 2000), small = Jpeg(d, 800, 600);
            Assert.Equal(Size.Zero, meta.GetImageDimensions(Path.Combine(d.Root, "missing.jpg")));
            Assert.Equal(new Size(1500, 2000), meta.GetImageDimensions(big));
            // The longer side, 2000, is scaled down to 1024 and the other side with it: 1500 ×
            // 1024 / 2000 = 768. Task.Run(...).Result waits for the bytes on a pool thread.
            using var scaled = SKCodec.Create(new MemoryStream(Task.Run(() => meta.ScaleImage(big, 1500, 2000, 1024)).Result));
            Assert.Equal((SKEncodedImageFormat.Jpeg, 768, 1024), (scaled.EncodedFormat, scaled.Info.Width, scaled.Info.Height));
            // An 800 by 600 picture is already within 1024, so the original file's bytes come back
            // unchanged.
            Assert.Equal(File.ReadAllBytes(small), Task.Run(() => meta.ScaleImage(small, 800, 600, 1024)).Result);
        }

        [Fact]
        public void FileSystemFoldersAreCreatedOnceAndMissingAssetsGiveEmpty()
        {
            using var d = new Device(withApi: false);
            d.Boot();
            var fs = DependencyService.Get<IFileSystem>();
            string storage = Path.Combine(d.Root, "storage", "emulated", "0");
            Assert.Equal(storage + "/Android/data/com.quareto.mobile.projects/files/Pictures/PrivoVoX", fs.FolderPathAppImages);
            Assert.Equal((storage + "/Pictures/PrivoVoX", storage + "/Documents/PrivoVoX", storage + "/Movies/PrivoVoX", storage + "/Music/PrivoVoX"),
                         (fs.FolderPathImages, fs.FolderPathDocuments, fs.FolderPathMovies, fs.FolderPathMusic));
            foreach (var (create, path) in new (Func<bool>, string)[] { (fs.FolderCreateAppImages, fs.FolderPathAppImages), (fs.FolderCreateImages, fs.FolderPathImages), (fs.FolderCreateMovies, fs.FolderPathMovies) })
            {
                Assert.True(create());
                Assert.True(Directory.Exists(path));
                Assert.False(create());
            }
            // Before any assets folder is set, a missing page reads as an empty string while the
            // stream and byte-array readers give null.
            Assert.Equal(("", null, null), (fs.ReadGettingStartedFull("3"), fs.ReadAssetStream("GettingStartedWHQS.htm"), fs.ReadAssetByteArray("overlay.txt")));
            AndroidHost.AssetsRoot = Directory.CreateDirectory(Path.Combine(d.Root, "assets")).FullName;
            File.WriteAllText(Path.Combine(AndroidHost.AssetsRoot, "GettingStartedFull3.htm"), "<h1>Chapter 3</h1>");
            File.WriteAllText(Path.Combine(AndroidHost.AssetsRoot, "GettingStartedWHQS.htm"), "<h1>WHQS</h1>");
            Assert.Equal(("<h1>Chapter 3</h1>", "<h1>WHQS</h1>"), (fs.ReadGettingStartedFull("3"), fs.ReadGettingStartedWHQS()));
            // 18 is the byte length of the asset's text: 4 + 9 + 5 for <h1>, Chapter 3 and </h1>.
            Assert.Equal(18, fs.ReadAssetByteArray("GettingStartedFull3.htm").Length);
        }

        // Boots, signs in as surveyor without syncing, and opens the side menu.
        static Device SignedIn()
        {
            var d = new Device();
            d.Boot();
            // The targets 5, 7, 8 and 1 are item positions on the screens of that moment, so a
            // layout change there moves them.
            d.Run("type 5 surveyor", "type 7 surveyor1", "tap 8", "wait 2000", "answer No", "answer OK", "tap 1");
            return d;
        }

        // Signs in, optionally turns dictation on, downloads the projects, makes Kitchens 2024 active and opens 53 Elm Road.
        static Device Open(bool dictation)
        {
            var d = SignedIn();
            if (dictation) d.Run("tap " + d.N("Settings"), "answer Enable Dictation");
            // Downloads the projects; an alert may or may not be up after the wait, so the next
            // line answers it only when a dialog is open.
            d.Run("tap " + d.N("Sync"), "tap 1", "tap 1", "answer Yes", "wait 3000");
            if (d.Host.Dialogs.Count > 0) d.Run("answer OK");
            // Finished is found by kind and exact text because N also accepts items that merely
            // contain the text.
            d.Run("tap " + d.Host.Items.First(i => i.Kind == "button" && i.Text == "Finished").Number, "back", "back");
            if (d.Host.Find("Settings") == null) d.Run("tap 1");
            d.Run("tap " + d.N("Settings"), "answer Change the Active Project", "answer Planned Works : Kitchens 2024", "wait 500");
            d.Run("row " + d.N("53 Elm Road"));
            return d;
        }

        static string Jpeg(Device d, int w, int h)
        {
            // The size is in the file name so a test that writes two sizes keeps both files.
            string path = Path.Combine(d.Root, $"photo_{w}x{h}.jpg");
            using var bitmap = new SKBitmap(w, h);
            new SKCanvas(bitmap).Clear(new SKColor(0x87, 0xCE, 0xEB));
            using (var file = File.Create(path)) bitmap.Encode(file, SKEncodedImageFormat.Jpeg, 95);
            return path;
        }

        // The decoded picture of the first image on screen that shows one, as its renderer would load it.
        static (SKBitmap, Image) Shown(Device d)
        {
            var image = d.Host.Items.Select(i => i.Target).OfType<Image>().First(i => i.Source is StreamImageSource);
            var stream = Task.Run(() => ((StreamImageSource)image.Source).Stream(CancellationToken.None)).Result;
            return (SKBitmap.Decode(stream), image);
        }

        static bool Dark(SKColor c) => c.Red < 40 && c.Green < 40 && c.Blue < 40;
        /// <summary>
        /// Allows a summed channel distance under 12 from the fill colour, which absorbs JPEG error
        /// while still telling the photo apart from the black and red stamp.
        /// </summary>
        static bool Sky(SKColor c) => Math.Abs(c.Red - 0x87) + Math.Abs(c.Green - 0xCE) + Math.Abs(c.Blue - 0xEB) < 12;
    }
}
