// Stand-in for Android.OS, Android.Net, Android.Provider, Android.Speech(.Tts), Android.Media and Android.Bluetooth
// of Mono.Android: storage folders under the host's device root; speech, process kill and audio are recorded.
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public interface IParcelable : IJavaObject { }

    public static class Environment
    {
        public const string DirectoryPictures = "Pictures";
        public const string DirectoryDocuments = "Documents";
        public const string DirectoryMovies = "Movies";
        public const string DirectoryMusic = "Music";

        public static Java.IO.File ExternalStorageDirectory =>
            new(Directory.CreateDirectory(Path.Combine(AndroidHost.DeviceRoot, "storage", "emulated", "0")).FullName);
        public static Java.IO.File DataDirectory => new("/data");
        public static string ExternalStorageState => "mounted";
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new(ExternalStorageDirectory, type);
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;
        /// <summary>
        /// The process goes on running here: the kill is only flagged and recorded for the host,
        /// where Android ends the process at once.
        /// </summary>
        public static void KillProcess(int pid) => AndroidHost.Kill(pid);
    }

    public static class Build
    {
        public static string Serial => System.Environment.MachineName;
        public static string Model => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
        /// <summary>
        /// A fixed value here, not the device maker.
        /// </summary>
        public static string Manufacturer => "Linux";
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string _uri;
        Uri(string uri) { _uri = uri; }
        public static Uri FromFile(Java.IO.File file) => new("file://" + file.AbsolutePath);
        public static Uri Parse(string uriString) => new(uriString);
        public override string ToString() => _uri;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo => AndroidHost.NetworkConnected ? new NetworkInfo() : null;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        /// <summary>
        /// Always true here; a lost network shows only as ActiveNetworkInfo being null.
        /// </summary>
        public bool IsConnected => true;
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }
}

namespace Android.Speech
{
    public static class RecognizerIntent
    {
        public const string ActionRecognizeSpeech = "android.speech.action.RECOGNIZE_SPEECH";
        public const string ExtraLanguageModel = "android.speech.extra.LANGUAGE_MODEL";
        public const string ExtraPrompt = "android.speech.extra.PROMPT";
        public const string ExtraSpeechInputCompleteSilenceLengthMillis = "android.speech.extras.SPEECH_INPUT_COMPLETE_SILENCE_LENGTH_MILLIS";
        public const string ExtraSpeechInputPossiblyCompleteSilenceLengthMillis = "android.speech.extras.SPEECH_INPUT_POSSIBLY_COMPLETE_SILENCE_LENGTH_MILLIS";
        public const string ExtraSpeechInputMinimumLengthMillis = "android.speech.extras.SPEECH_INPUT_MINIMUM_LENGTH_MILLIS";
        public const string ExtraMaxResults = "android.speech.extra.MAX_RESULTS";
        public const string ExtraLanguage = "android.speech.extra.LANGUAGE";
        public const string ExtraResults = "android.speech.extra.RESULTS";
    }
}

namespace Android.Speech.Tts
{
    public enum QueueMode { Flush = 0 }
    public enum OperationResult { Success = 0 }
    public enum LanguageAvailableResult { Available = 0 }

    public class TextToSpeech : Java.Lang.Object
    {
        public TextToSpeech(Context context, IOnInitListener listener)
        {
            // Initialization always reports success here, once the host pumps the main looper; no
            // speech engine is bound.
            HostLooper.Main.Post(_ => listener.OnInit(OperationResult.Success), null);
        }

        public LanguageAvailableResult SetLanguage(Java.Util.Locale loc) => LanguageAvailableResult.Available;
        public OperationResult SetPitch(float pitch) => OperationResult.Success;
        public OperationResult SetSpeechRate(float speechRate) => OperationResult.Success;
        public OperationResult Speak(string text, QueueMode queueMode, IDictionary<string, string> @params)
        {
            // No audio is played; the text is only recorded.
            AndroidHost.Record("speak: " + text);
            return OperationResult.Success;
        }
        public OperationResult Stop() => OperationResult.Success;

        public interface IOnInitListener : IJavaObject
        {
            void OnInit(OperationResult status);
        }
    }
}

namespace Android.Media
{
    public enum Stream { Music = 3 }
    public enum Mode { Normal = 0, InCallCommunication = 3 }
    public enum VolumeNotificationFlags { }

    public class AudioManager : Java.Lang.Object
    {
        public Mode Mode { get; set; }
        public bool BluetoothScoOn { get; set; }
        /// <summary>
        /// Fixed at 15 here, where Android's maximum depends on the device; SetStreamVolume below
        /// changes nothing.
        /// </summary>
        public int GetStreamMaxVolume(Stream streamType) => 15;
        public void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags) { }
        public void StartBluetoothSco() { }
        public void StopBluetoothSco() { }
    }
}

namespace Android.Bluetooth
{
    public enum ProfileType { Headset = 1 }
    public enum ProfileState { Disconnected = 0, Connected = 2 }

    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public static BluetoothAdapter DefaultAdapter => null;
        public bool IsEnabled => false;
        public ProfileState GetProfileConnectionState(ProfileType profile) => ProfileState.Disconnected;
    }
}
