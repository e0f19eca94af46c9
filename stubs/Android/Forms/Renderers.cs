// Stand-in for Xamarin.Forms.Platform.Android (and .AppCompat): the activity base that runs the Forms application,
// and the renderer bases the app's renderers derive from (they compile and are exported; nothing draws them here).
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        enum State { None, Create, Start, Pause, Stop, Restart }
        State _previous, _current;
        Application _application;

        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            _application = application;
            // Only stores the application and makes it current. Xamarin.Forms also builds the page
            // renderers and sets them as the activity's content view.
            Application.SetCurrentApplication(application);
        }

        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState) { base.OnCreate(savedInstanceState); Move(State.Create); }
        protected override void OnStart() { base.OnStart(); Move(State.Start); }
        protected override void OnPause() { base.OnPause(); Move(State.Pause); }
        protected override void OnStop() { base.OnStop(); Move(State.Stop); }
        protected override void OnRestart() { base.OnRestart(); Move(State.Restart); }
        protected override void OnActivityResult(int requestCode, global::Android.App.Result resultCode, global::Android.Content.Intent data) => base.OnActivityResult(requestCode, resultCode, data);

        void Move(State state)
        {
            _previous = _current;
            _current = state;
            if (_previous == State.Create && _current == State.Start) _application?.SendStart();
            else if (_previous == State.Restart && _current == State.Start) _application?.SendResume();
            else if (_previous == State.Pause && _current == State.Stop) _application?.SendSleep();
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self) =>
            new((int)(self.A * 255) << 24 | (int)(self.R * 255) << 16 | (int)(self.G * 255) << 8 | (int)(self.B * 255));
    }

    public class FormsViewGroup : global::Android.Views.ViewGroup { }

    public class VisualElementRenderer<TElement> : FormsViewGroup where TElement : VisualElement
    {
        protected VisualElementRenderer() { }
        public virtual TElement Element { get; protected set; }
        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
        public override void Draw(global::Android.Graphics.Canvas canvas) { }
    }

    public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
    {
        public TNativeView Control { get; protected set; }
    }

    public class FormsEditText : global::Android.Widget.EditText { }

    public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button> { }
    public class BoxRenderer : VisualElementRenderer<BoxView> { }
    public class DatePickerRenderer : ViewRenderer<DatePicker, global::Android.Widget.EditText> { }
    public class PickerRenderer : ViewRenderer<Picker, global::Android.Widget.EditText> { }
    public class EditorRenderer : ViewRenderer<Editor, FormsEditText> { }
    public class EntryRenderer : ViewRenderer<Entry, FormsEditText> { }
    public class LabelRenderer : ViewRenderer<Label, global::Android.Widget.TextView> { }
    public class ProgressBarRenderer : ViewRenderer<ProgressBar, global::Android.Widget.ProgressBar> { }

    public class CellRenderer
    {
        /// <summary>
        /// Returns an empty cell view whatever the cell is. Xamarin.Forms builds the view from the
        /// cell's content.
        /// </summary>
        protected virtual global::Android.Views.View GetCellCore(Cell item, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent, global::Android.Content.Context context) => new BaseCellView();
    }

    public class SwitchCellRenderer : CellRenderer
    {
        protected override global::Android.Views.View GetCellCore(Cell item, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent, global::Android.Content.Context context) => new SwitchCellView();
    }

    public class BaseCellView : global::Android.Widget.LinearLayout
    {
        public global::Android.Views.View AccessoryView { get; protected set; }
    }

    public class SwitchCellView : BaseCellView
    {
        public SwitchCellView() { AccessoryView = new global::Android.Widget.Switch(); }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    public class NavigationPageRenderer : VisualElementRenderer<NavigationPage> { }
}
