// Stand-in for Android.Views and Android.Widget of Mono.Android: native views exist for the renderers to compile;
// nothing draws them here. Toasts are recorded.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;

namespace Android.Views
{
    public enum WindowFeatures { ActionBar = 8 }

    [System.Flags]
    public enum GravityFlags { Left = 3 }

    public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }

    public interface IWindowManager : Android.Runtime.IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new();
    }

    public class Display : Java.Lang.Object
    {
        public SurfaceOrientation Rotation => AndroidHost.Rotation;
    }

    public class View : Java.Lang.Object
    {
        /// <summary>
        /// Every view answers with the Forms context, not the one it was made with.
        /// </summary>
        public Context Context => Xamarin.Forms.Forms.Context;
        public bool Enabled { get; set; } = true;
        public bool IsFocused { get; set; }
        public float ScaleY { get; set; } = 1;

        public void SetWillNotDraw(bool willNotDraw) { }
        /// <summary>
        /// Leaves outRect unchanged, where Android fills it with the view's drawing bounds.
        /// </summary>
        public void GetDrawingRect(Rect outRect) { }
        public virtual void Draw(Canvas canvas) { }
        public void SetPadding(int left, int top, int right, int bottom) { }
        public void SetBackground(Drawable background) { }
    }

    public class ViewGroup : View { }
}

namespace Android.Widget
{
    public enum ToastLength { Short = 0 }

    public class Toast : Java.Lang.Object
    {
        readonly string _text;
        Toast(string text) { _text = text; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new(text);
        /// <summary>
        /// Records the text instead of showing it.
        /// </summary>
        public void Show() => AndroidHost.Record("toast: " + _text);
    }

    public class TextView : Android.Views.View
    {
        public float TextSize { get; set; } = 14;
        public string Hint { get; set; }
        public Android.Views.GravityFlags Gravity { get; set; }
        public PaintFlags PaintFlags { get; set; }
        public void SetTextColor(Color color) { }
        public void SetAllCaps(bool allCaps) { }
    }

    public class Button : TextView { }
    public class EditText : TextView { }
    public class CompoundButton : Button { }

    public class Switch : CompoundButton
    {
        public string TextOn { get; set; }
        public string TextOff { get; set; }
        public void SetThumbResource(int resId) { }
    }

    public class ProgressBar : Android.Views.View
    {
        public Drawable ProgressDrawable { get; } = new();
    }

    public class LinearLayout : Android.Views.ViewGroup { }
}
