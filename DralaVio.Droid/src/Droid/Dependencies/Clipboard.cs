using Android.Content;
using DralaVio.Common;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Droid.Dependencies.Clipboard))]

namespace DralaVio.Droid.Dependencies
{
    public class Clipboard : IClipboard
    {
        #region Public Methods

        public void SetClipboardText(string strText)
        {
            ClipboardManager clipboard = (ClipboardManager)Forms.Context.GetSystemService(Context.ClipboardService);
            // The label only describes the clip; the copied content is strText.
            ClipData clip = ClipData.NewPlainText("WelveLia", strText);
            clipboard.PrimaryClip = clip;
        }
        #endregion

        public string GetClipboardText()
        {
            ClipboardManager clipboard = (ClipboardManager)Forms.Context.GetSystemService(Context.ClipboardService);
            // Only the first item is read, and its Text is null when that item holds something
            // other than text.
            if (clipboard.PrimaryClip == null)
                return null;
            var item = clipboard.PrimaryClip.GetItemAt(0);
            string strTextToPaste = item.Text;
            return strTextToPaste;
        }
    }
}
