// Stand-in for Xamarin.FormsMaps (Android init) and Plugin.CurrentActivity.
namespace Xamarin
{
    public static class FormsMaps
    {
        /// <summary>
        /// Does nothing here; no map services start.
        /// </summary>
        public static void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle) { }
    }
}

namespace Plugin.CurrentActivity
{
    public static class CrossCurrentActivity
    {
        public static CurrentActivityImplementation Current { get; } = new();
    }

    public class CurrentActivityImplementation
    {
        public global::Android.App.Activity Activity { get; set; }
    }
}
