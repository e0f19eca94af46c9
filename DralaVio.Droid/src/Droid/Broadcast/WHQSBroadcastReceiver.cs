/*
 * Brings the app's main activity up whenever a broadcast with the filtered action arrives; the
 * received intent's extras and data are never read.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace DralaVio.Droid.Broadcast
{
    [BroadcastReceiver]
    [IntentFilter(new[] { "com.quareto.mobile.whqs" })]
    public class WHQSBroadcastReceiver : BroadcastReceiver
    {
        #region Event Handlers
        public override void OnReceive(Context context, Intent intent)
        {
            // A fresh intent is built each time, carrying nothing from the broadcast.
            Intent sendIntent = new Intent(context, typeof(MainActivity));
            // A receiver's context is not an activity, so Android requires NewTask here.
            sendIntent.SetFlags(ActivityFlags.NewTask);
            context.StartActivity(sendIntent);
        }
        #endregion
    }
}
