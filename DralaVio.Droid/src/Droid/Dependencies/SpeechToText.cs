/*
 * Runs Android's speech recognizer activity and hands the recognized text back to shared code as
 * an awaitable string. SpeechToTextAsync routes audio through a connected Bluetooth headset when
 * there is one, launches the recognizer, then waits on the static AutoEvent, which nothing here
 * sets. The result is whatever sits in the static SpeechText when the wait ends. Finish closes the
 * recognizer and undoes the headset routing.
 */
using System;
using System.Threading;
using DralaVio.Common;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.Runtime;
using Android.OS;
using Android.Speech;
using Android.Util;
using AndroidApp = Android.App.Application;
using Java.Util;
using System.Threading.Tasks;
using Android.Content.Res;
using XamarinForms = Xamarin.Forms.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Droid.Dependencies.SpeechToText))]

namespace DralaVio.Droid.Dependencies
{
    public class SpeechToText : ISpeechToText
    {
        /// <summary>
        /// Shared by StartActivityForResult and FinishActivity so both address the same recognizer
        /// activity.
        /// </summary>
        public const int intVoiceRecognitionRequestCode = 101;
        #region Constant Fields
        private static AutoResetEvent mAutoEvent = new AutoResetEvent(false);
        /// <summary>
        /// Non-null only while Bluetooth SCO routing is on; Finish uses that to decide whether to
        /// restore normal audio.
        /// </summary>
        private static AudioManager mAudioManager = null;
        private static string mSpeechText;
        #endregion

        #region Properties
        public static AutoResetEvent AutoEvent
        {
            get { return mAutoEvent; }
            set { mAutoEvent = value; }
        }

        public static string SpeechText
        {
            get { return mSpeechText; }
            set { mSpeechText = value; }
        }
        #endregion

        #region Constructors
        public SpeechToText() { }
        #endregion

        #region Methods
        public bool HasMicrophone()
        {
            const string feature = Android.Content.PM.PackageManager.FeatureMicrophone;
            return XamarinForms.Context.PackageManager.HasSystemFeature(feature);
        }

        public bool HasBluetoothHeadset()
        {
            var adapter = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;
            // False when the device has no adapter, Bluetooth is off, or no headset profile is
            // connected.
            var retValue = adapter != null &&
                           adapter.IsEnabled &&
                           adapter.GetProfileConnectionState(Android.Bluetooth.ProfileType.Headset) ==
                           Android.Bluetooth.ProfileState.Connected;

            return retValue;
        }

        public async Task<string> SpeechToTextAsync()
        {
            if (HasBluetoothHeadset())
            {
                mAudioManager = (AudioManager)(XamarinForms.Context.GetSystemService(Android.Content.Context.AudioService));

                // Communication mode plus SCO sends the microphone path through the headset, and
                // it stays that way until Finish.
                mAudioManager.Mode = Mode.InCallCommunication;
                mAudioManager.StartBluetoothSco();
                mAudioManager.BluetoothScoOn = true;
            }

            var voiceIntent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
            voiceIntent.PutExtra(RecognizerIntent.ExtraLanguageModel, "free_form");
            voiceIntent.PutExtra(RecognizerIntent.ExtraPrompt, "PLEASE SPEAK INTO THE MICROPHONE NOW...");
            voiceIntent.PutExtra(RecognizerIntent.ExtraSpeechInputCompleteSilenceLengthMillis, 3000);
            voiceIntent.PutExtra(RecognizerIntent.ExtraSpeechInputPossiblyCompleteSilenceLengthMillis, 3000);
            // Recognition ends after 3000 ms of silence but records at least 30000 ms, and only
            // the top match is requested.
            voiceIntent.PutExtra(RecognizerIntent.ExtraSpeechInputMinimumLengthMillis, 30000);
            voiceIntent.PutExtra(RecognizerIntent.ExtraMaxResults, 1);
            voiceIntent.PutExtra(RecognizerIntent.ExtraLanguage, Java.Util.Locale.Default);

            // Clearing the text and the event first keeps a result or signal from an earlier call
            // from ending this wait early.
            SpeechText = "";
            AutoEvent.Reset();
            ((Activity) XamarinForms.Context).StartActivityForResult(voiceIntent, intVoiceRecognitionRequestCode);
            // Blocks a thread-pool thread rather than the caller for up to 2 min 30 s (150 s); on
            // timeout no error is raised.
            await Task.Run(() => AutoEvent.WaitOne(new TimeSpan(0, 2, 30))); 

            // Still the empty string set above unless something stored text in SpeechText
            // meanwhile.
            return SpeechText;
        }

        public void Finish()
        {
            var activity = (Activity)XamarinForms.Context;

            activity.FinishActivity(intVoiceRecognitionRequestCode);

            if (mAudioManager != null)
            {
                mAudioManager.Mode = Mode.Normal;
                mAudioManager.StopBluetoothSco();
                mAudioManager.BluetoothScoOn = false;
                mAudioManager = null;
            }
        }
        #endregion
    }
}
