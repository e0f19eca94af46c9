/*
 * Hosts the Xamarin.Forms app in a single AppCompat activity and routes the results of the
 * activities it launches. OnCreate initializes maps and Forms, sets the tab and toolbar layouts,
 * and loads App. OnActivityResult hands request code 101 to SpeechToText, storing the first
 * recognized phrase and signalling its wait handle. It handles request code 102 by notifying
 * CameraProvider and asking the media scanner to index the captured file. Permission results are
 * forwarded to the permissions plugin.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using System.Collections.Generic;
using Xamarin.Forms;
using DralaVio.Common;
using DralaVio.Droid.Dependencies;
using AndroidNet = global::Android.Net;

namespace DralaVio.Droid
{
    /// <summary>
    /// Declaring ScreenSize and Orientation changes means rotation does not recreate the activity,
    /// so the Forms app is not reloaded.
    /// </summary>
    [Activity(Label = "FendaLix", Icon = "@drawable/ic_launcher", Theme = "@style/MainTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        /// <summary>
        /// Callback slot filled by ConfigureActivityResultCallback.
        /// </summary>
        private Action<int, Android.App.Result, Intent> mActivityResultCallback;

        protected override void OnCreate(Bundle bundle)
        {
            // Window features must be requested before any content is added, so this call comes
            // first.
            RequestWindowFeature(Android.Views.WindowFeatures.ActionBar);

            Xamarin.FormsMaps.Init(this, bundle);

            // These layouts must be set before base.OnCreate so the AppCompat activity inflates
            // them for its tab bar and toolbar.
            Xamarin.Forms.Platform.Android.FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar;
            Xamarin.Forms.Platform.Android.FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);

            Xamarin.Forms.Forms.Init(this, bundle);

            LoadApplication(new App());
        }

        /// <summary>
        /// Rejects null with ArgumentNullException and otherwise replaces any earlier callback.
        /// </summary>
        public void ConfigureActivityResultCallback(Action<int, Result, Intent> callback)
        {
            if (callback == null)
                throw new ArgumentNullException("callback");
            mActivityResultCallback = callback;
        }

        protected override void OnActivityResult(int intRequestCode, Result intResultCode, Intent objData)
        {
            base.OnActivityResult(intRequestCode, intResultCode, objData);

            // 101 is the speech recognition request. It is fully handled here and returns early,
            // so the camera check below is skipped.
            if (intRequestCode == 101)
            {
                if (intResultCode == Result.Ok)
                {
                    IList<string> speechList = objData.GetStringArrayListExtra(Android.Speech.RecognizerIntent.ExtraResults);

                    // An empty result list leaves SpeechToText.SpeechText unchanged.
                    if (speechList.Count != 0)
                    {
                        string speechText = speechList[0];
                        SpeechToText.SpeechText = speechText;
                    }
                }

                // The handle is signalled even when recognition was cancelled or failed, so a
                // waiting caller is released either way.
                SpeechToText.AutoEvent.Set();
                return;
            }

            // 102 is the camera request. It is acted on only when the result is Ok.
            if ((intRequestCode == 102) && (intResultCode == Result.Ok))
            {
                CameraProvider.OnResult(intResultCode);

                Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                // Builds a file Uri from CameraProvider.objFile. The broadcast tells the media
                // scanner to index the new photo so it appears in galleries.
                AndroidNet.Uri objContentUri = AndroidNet.Uri.FromFile(CameraProvider.objFile);
                mediaScanIntent.SetData(objContentUri);
                SendBroadcast(mediaScanIntent);
            }

        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            // Passes the result to Plugin.Permissions so its pending permission requests can
            // complete.
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

    }
}
