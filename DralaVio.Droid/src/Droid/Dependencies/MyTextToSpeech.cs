/*
 * Speaks a string aloud through Android's text-to-speech engine, which is created lazily on the
 * first Speak call. That first call only stores the text, and OnInit speaks it once the engine
 * reports success; later calls speak at once. Both paths raise the music stream to its maximum
 * volume, use English at normal pitch and rate, and flush anything still queued.
 */
using System;
using Android.OS;
using Android.Content;
using Android.Speech.Tts;
using Android.App;
using Android.Media;
using XamarinForms = Xamarin.Forms.Forms;
using DralaVio.Common;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Droid.Dependencies.MyTextToSpeech))]

namespace DralaVio.Droid.Dependencies
{
	public class MyTextToSpeech : Java.Lang.Object, ITextToSpeech, TextToSpeech.IOnInitListener
	{
		#region Constant Fields
		const Android.Media.Stream intStream = Android.Media.Stream.Music;
		const float dblPitch = 1;
		const float dblSpeechRate = 1;
		#endregion

		#region Fields
		TextToSpeech objSpeaker;
		Context objContext;
		Java.Util.Locale intLocale = Java.Util.Locale.English;
		/// <summary>
		/// Kept in a field because OnInit arrives asynchronously and needs the text that was passed
		/// to Speak.
		/// </summary>
		string mText;
		#endregion

		#region Constructors
		public MyTextToSpeech() { }
		#endregion

		#region Event Handlers
		public void Speak(string strText)
		{
			objContext = XamarinForms.Context;

			mText = strText;
			if (objSpeaker == null)
				objSpeaker = new TextToSpeech(objContext, this);
			else
			{
				var am = (AudioManager)objContext.GetSystemService(Context.AudioService);
				var maxVol = am.GetStreamMaxVolume(intStream);
				// Flags 0 changes the volume without showing the system volume UI.
				am.SetStreamVolume(intStream, maxVol, 0);
				objSpeaker.SetLanguage(intLocale);
				objSpeaker.SetPitch(dblPitch);
				objSpeaker.SetSpeechRate(dblSpeechRate);
				objSpeaker.Speak(mText, QueueMode.Flush, null);
			}
		}

		public void Finish()
		{
			var activity = (Activity) XamarinForms.Context;
			if (objSpeaker != null)
				objSpeaker.Stop();
			// Finishes any activity that this activity started with request code 10.
			activity.FinishActivity(10);
		}

		public void OnInit(OperationResult status)
		{
			if (status.Equals(OperationResult.Success))
			{
				var am = (AudioManager)objContext.GetSystemService(Context.AudioService);
				var maxVol = am.GetStreamMaxVolume(intStream);
				am.SetStreamVolume(intStream, maxVol, 0);
				objSpeaker.SetLanguage(intLocale);
				objSpeaker.SetPitch(dblPitch);
				objSpeaker.SetSpeechRate(dblSpeechRate);
				objSpeaker.Speak(mText, QueueMode.Flush, null);
			}
		}
		#endregion
	}
}
