// Stand-in host that plays Android's part: creates the [Application] and the launcher activity, follows StartActivity,
// runs the UI thread (HostLooper), sends Appearing and lays pages out at phone size, answers dialogs, dictation and the
// camera, and turns console commands into the touches a user would make.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Speech;
using Plugin.Media;
using SignaturePad.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XApplication = Xamarin.Forms.Application;

namespace DralaVio.Host
{
    public sealed class DroidHost : IDisposable
    {
        public static readonly Rectangle PhoneBounds = new Rectangle(0, 0, 360, 640);
        public const string Commands =
            "tap N | type N text | toggle N | pick N option | date N yyyy-MM-dd | row N | sign N | back | answer Text |\n" +
            "photo [path] | say [text] | network on|off | broadcast ACTION | wait ms | show | quit\n";

        readonly Assembly appAssembly;
        readonly List<Activity> activities = new List<Activity>();        // the task's back stack, foreground last
        readonly Dictionary<int, Activity> results = new Dictionary<int, Activity>();   // StartActivityForResult waiting
        readonly List<object> dialogs = new List<object>();               // Alert/ActionSheet/PromptArguments, top last
        readonly StringBuilder notes = new StringBuilder();
        List<Page> shown = new List<Page>();
        bool finishAffinity;

        /// <summary>Pumping stops once the UI queue has been empty this long (timers, awaited work) or after MaxPump.</summary>
        public TimeSpan Settle { get; set; } = TimeSpan.FromMilliseconds(300);
        public TimeSpan MaxPump { get; set; } = TimeSpan.FromSeconds(30);

        public DroidHost() : this(Assembly.Load("DralaVio.Droid")) { }
        public DroidHost(Assembly appAssembly) { this.appAssembly = appAssembly; }

        public Android.App.Application Application { get; private set; }
        public Activity Activity => activities.LastOrDefault();
        public bool Ended { get; private set; }
        public IReadOnlyList<ScreenItem> Items { get; private set; } = new ScreenItem[0];
        public IReadOnlyList<object> Dialogs => dialogs;
        /// <summary>The page in front: top modal or main page, down through navigation pages and the shown side of a flyout.</summary>
        public Page CurrentPage => VisiblePath().LastOrDefault();
        /// <summary>The first item on the last screen whose text is `text`, or else contains it (ignoring case).</summary>
        public ScreenItem Find(string text) =>
            Items.FirstOrDefault(i => string.Equals(i.Text, text, StringComparison.OrdinalIgnoreCase)) ??
            Items.FirstOrDefault(i => i.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);

        /// <summary>Boots the app as Android does and returns the first screen.</summary>
        public string Start()
        {
            HostLooper.Main.Install();
            DralaVio.Common.UserInterface.StartupSyncCheckRun = false;   // each start is a new process: the once-per-process sync offer is not yet made
            string root = Environment.GetEnvironmentVariable("DRALAVIO_DEVICE_ROOT");
            if (!string.IsNullOrEmpty(root)) AndroidHost.DeviceRoot = Path.GetFullPath(root);
            // Android hands .NET the phone's locale; this phone is set to UK English unless DRALAVIO_LOCALE names another.
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(Environment.GetEnvironmentVariable("DRALAVIO_LOCALE") ?? "en-GB");
            AndroidHost.AssetsRoot = Path.Combine(AppContext.BaseDirectory, "Assets");
            AndroidHost.Recorded += OnRecorded;
            AndroidHost.ActivityRequested += OnActivityRequested;
            AndroidHost.ActivityForResultRequested += OnActivityForResult;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (p, a) => Open(a));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (p, a) => Open(a));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (p, a) => Open(a));
            try
            {
                var types = appAssembly.GetTypes();
                var appType = types.First(t => typeof(Android.App.Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false));
                Application = (Android.App.Application)Activator.CreateInstance(appType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                Application.OnCreate();
                Launch(types.First(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            }
            catch (Exception ex) { Crash(ex); }
            Pump();
            return Flush() + Show();
        }

        /// <summary>Runs one console command, lets the app settle, and returns what happened plus the screen.</summary>
        public string Execute(string command)
        {
            if (Ended) return "host ended\n";
            command = command.Trim();
            int space = command.IndexOf(' ');
            string verb = (space < 0 ? command : command.Substring(0, space)).ToLowerInvariant();
            string rest = space < 0 ? "" : command.Substring(space + 1).Trim();
            try
            {
                if (dialogs.Count > 0 && verb != "answer" && verb != "back" && verb != "show" && verb != "quit" && verb != "wait" && verb != "network")
                    Note("a dialog is open: answer it or go back");
                else Run(verb, rest);
            }
            catch (InputError ex) { Note(ex.Message); }
            catch (Exception ex) { Crash(ex); }
            if (!Ended) Pump();
            return Flush() + (Ended ? "" : Show());
        }

        void Run(string verb, string rest)
        {
            switch (verb)
            {
                case "tap": Tap(Item(rest)); break;
                case "type": Type(Item(First(rest)), After(rest)); break;
                case "toggle":
                    var t = Item(rest).Target;
                    if (t is Switch { IsEnabled: false } || t is Cell { IsEnabled: false }) Note("disabled");
                    else if (t is Switch sw) sw.IsToggled = !sw.IsToggled;
                    else if (t is SwitchCell sc) sc.On = !sc.On;
                    else Note("not a switch");
                    break;
                case "pick":
                    if (Item(First(rest)).Target is Picker p)
                    {
                        string want = After(rest);
                        int i = p.Items.IndexOf(p.Items.FirstOrDefault(o => string.Equals(o, want, StringComparison.OrdinalIgnoreCase)) ??
                                                p.Items.FirstOrDefault(o => o?.IndexOf(want, StringComparison.OrdinalIgnoreCase) >= 0));
                        if (i < 0) Note("no option " + want); else p.SelectedIndex = i;
                    }
                    else Note("not a picker");
                    break;
                case "date":
                    if (Item(First(rest)).Target is DatePicker d)
                        d.Date = DateTime.TryParseExact(After(rest), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day)
                            ? day : throw new InputError("date as yyyy-MM-dd");
                    else Note("not a date picker");
                    break;
                case "row": Tap(Item(rest)); break;
                case "sign":
                    if (Item(rest).Target is SignaturePadView pad)
                        pad.DrawStroke(new[] { new Point(20, 20), new Point(60, 50), new Point(100, 25), new Point(140, 55) });
                    else Note("not a signature pad");
                    break;
                case "back": Back(); break;
                case "answer": Answer(rest); break;
                case "photo":
                    if (rest.Length == 0) MediaHost.Cancel(); else MediaHost.Supply(Path.GetFullPath(rest));
                    break;
                case "say": Say(rest); break;
                case "network": AndroidHost.NetworkConnected = rest.ToLowerInvariant() != "off"; break;
                case "broadcast": AndroidHost.Broadcast(Android.App.Application.Context, new Intent(rest)); break;
                case "wait": HostLooper.Main.Pump(TimeSpan.FromMilliseconds(Number(rest)), MaxPump); break;
                case "show": break;
                case "quit": End(true); break;
                default: Note("commands: " + Commands.TrimEnd()); break;
            }
        }

        static string First(string s) => s.Split(' ')[0];
        static string After(string s) => s.IndexOf(' ') < 0 ? "" : s.Substring(s.IndexOf(' ') + 1);

        sealed class InputError : Exception { public InputError(string m) : base(m) { } }

        static double Number(string s) =>
            double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : throw new InputError("not a number: " + s);

        ScreenItem Item(string n)
        {
            if (!int.TryParse(n, out int i) || i < 1 || i > Items.Count) throw new InputError("no item " + n + " on the screen");
            return Items[i - 1];
        }

        void Tap(ScreenItem item)
        {
            switch (item.Target)
            {
                case Button b: if (b.IsEnabled) b.SendClicked(); break;
                case ToolbarItem tb: ((IMenuItemController)tb).Activate(); break;
                case FlyoutPage f: f.IsPresented = true; break;
                case Switch _: case SwitchCell _: Run("toggle", item.Number.ToString()); break;
                case Cell cell when item.List != null:
                    if (item.Group >= 0) item.List.NotifyRowTapped(item.Group, item.Index, cell);
                    else item.List.NotifyRowTapped(item.Index, cell);
                    break;
                case Cell cell: typeof(Cell).GetMethod("OnTapped", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cell, null); break;
                case View v when v.GestureRecognizers.OfType<TapGestureRecognizer>().Any():
                    foreach (var g in v.GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) g.SendTapped(v);
                    break;
                default: Note("nothing happens"); break;
            }
        }

        void Type(ScreenItem item, string text)
        {
            switch (item.Target)
            {
                case Entry en: en.Text = text; en.SendCompleted(); break;
                case Editor ed: ed.Text = text; ed.SendCompleted(); break;
                case EntryCell ec: ec.Text = text; break;
                case Slider s: s.Value = Number(text); break;
                case Stepper st: st.Value = Number(text); break;
                default: Note("not a text field"); break;
            }
        }

        /// <summary>The Back key: closes a dialog or the side menu, else the page handles it (pops), else the modal pops,
        /// else the activity finishes.</summary>
        void Back()
        {
            if (dialogs.Count > 0) { Close(dialogs.Last(), null); return; }
            var flyout = VisiblePath().OfType<FlyoutPage>().LastOrDefault(f => f.IsPresented);
            if (flyout != null) { flyout.IsPresented = false; return; }
            var main = XApplication.Current?.MainPage;
            if (main == null) { Activity?.Finish(); return; }
            var modals = main.Navigation.ModalStack;
            if ((modals.Count > 0 ? modals.Last() : main).SendBackButtonPressed()) return;
            if (modals.Count > 0) main.Navigation.PopModalAsync();
            else Activity?.Finish();
        }

        void Open(object dialog) { lock (dialogs) dialogs.Add(dialog); }

        /// <summary>Completes a dialog with a button's text; null (Back) cancels it.</summary>
        void Close(object dialog, string text)
        {
            lock (dialogs) dialogs.Remove(dialog);
            switch (dialog)
            {
                case AlertArguments a: a.SetResult(text != null && string.Equals(text, a.Accept, StringComparison.OrdinalIgnoreCase)); break;
                case ActionSheetArguments s: s.SetResult(text); break;
                case PromptArguments p: p.SetResult(text); break;
            }
        }

        void Answer(string text)
        {
            object dialog = dialogs.LastOrDefault();
            string match(params string[] options) =>
                options.FirstOrDefault(o => o != null && string.Equals(o, text, StringComparison.OrdinalIgnoreCase)) ??
                options.FirstOrDefault(o => o != null && string.Equals(o.Trim(), text, StringComparison.OrdinalIgnoreCase));   // a console line loses edge spaces
            string chosen = dialog switch
            {
                AlertArguments a => match(a.Accept, a.Cancel),
                ActionSheetArguments s => match(s.Buttons.Concat(new[] { s.Destruction, s.Cancel }).ToArray()),
                PromptArguments p => match(p.Cancel) == null ? text : null,
                _ => null
            };
            if (dialog == null) Note("no dialog is open");
            else if (chosen == null && !(dialog is PromptArguments)) Note("answer with a button's text");
            else Close(dialog, chosen);
        }

        /// <summary>Dictation: answers the recognizer activity (request 101) with the text, or cancels it.</summary>
        void Say(string text)
        {
            Activity caller;
            lock (results) if (results.TryGetValue(SpeechRequest, out caller)) results.Remove(SpeechRequest);
            if (caller == null) { Note("no dictation is listening"); return; }
            if (text.Length == 0) caller.HostActivityResult(SpeechRequest, Result.Canceled, null);
            else caller.HostActivityResult(SpeechRequest, Result.Ok,
                new Intent("").PutStringArrayListExtra(RecognizerIntent.ExtraResults, new List<string> { text }));
            caller.HostResume();
        }
        const int SpeechRequest = 101;

        void OnRecorded(string line)
        {
            if (line == "finishAffinity") finishAffinity = true;
            Note(line);
        }

        // StartActivity may come from any thread (the splash timer); Android runs it on the main thread later.
        void OnActivityRequested(Activity from, Intent intent) => HostLooper.Main.Post(_ => Launch(intent.ComponentType), null);

        void OnActivityForResult(Activity from, Intent intent, int requestCode)
        {
            // No activity is started for the request here: the caller is only paused. Only request
            // 101 is answered later, by say, where Android would open the requested activity in
            // front.
            lock (results) results[requestCode] = from;
            HostLooper.Main.Post(_ => from.HostPause(), null);
        }

        /// <summary>Starts an activity in front: the old one pauses, the new one is created, started and resumed, then
        /// the old one stops (and leaves the back stack if NoHistory or finishing).</summary>
        void Launch(Type type)
        {
            var old = Activity;
            old?.HostPause();
            // Only the component type of the intent is used here. Its flags and the activity's
            // launch mode are ignored, so every request adds a new instance on top, where Android
            // may clear or reuse activities.
            var activity = (Activity)Activator.CreateInstance(type);
            activities.Add(activity);
            Note("(activity " + type.Name + ")");
            activity.HostCreate(null);
            activity.HostStart();
            activity.HostResume();
            if (old == null) return;
            old.HostStop();
            if (old.IsFinishing || old.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) activities.Remove(old);
        }

        /// <summary>Runs the UI thread until idle, following finished activities, then sends Appearing and lays out.</summary>
        public void Pump()
        {
            for (int round = 0; round < 50 && !Ended; round++)
            {
                int ran;
                try { ran = HostLooper.Main.Pump(Settle, MaxPump); }
                catch (Exception ex) { Crash(ex); ran = 1; }
                try
                {
                    Follow();
                    if (Ended || !Refresh() && ran == 0) break;
                }
                catch (Exception ex) { Crash(ex); }
            }
        }

        void Follow()
        {
            if (AndroidHost.ProcessKilled) { Note("process killed"); End(false); return; }
            if (finishAffinity) { Note("app closed (finishAffinity)"); End(true); return; }
            while (Activity != null && Activity.IsFinishing)
            {
                var done = Activity;
                done.HostPause();
                done.HostStop();
                // A finished activity is paused, stopped and dropped here with no destroy step,
                // where Android goes on to OnDestroy.
                activities.Remove(done);
                if (Activity == null) { Note("app closed"); End(false); return; }
                Activity.HostRestart();
                Activity.HostStart();
                Activity.HostResume();
            }
        }

        /// <summary>Pages the platform has on screen: the top modal (or main page) and, below it, navigation pages' current
        /// pages and both sides of a flyout (Android keeps the drawer attached).</summary>
        static List<Page> ShownPages(bool visibleOnly)
        {
            var pages = new List<Page>();
            var main = XApplication.Current?.MainPage;
            if (main == null) return pages;
            void add(Page p)
            {
                if (p == null) return;
                pages.Add(p);
                if (p is FlyoutPage f)
                {
                    if (!visibleOnly || f.IsPresented) add(f.Flyout);
                    if (!visibleOnly || !f.IsPresented) add(f.Detail);
                }
                else if (p is IPageContainer<Page> c) add(c.CurrentPage);
            }
            var modals = main.Navigation.ModalStack;
            add(modals.Count > 0 ? modals.Last() : main);
            return pages;
        }
        static List<Page> VisiblePath() => ShownPages(true);

        /// <summary>Sends Disappearing/Appearing to pages leaving/entering the screen, marks their elements as rendered
        /// (IsPlatformEnabled: Forms then measures them and runs a page's pending dialogs) and lays out at phone size.</summary>
        bool Refresh()
        {
            var now = ShownPages(false);
            bool changed = !now.SequenceEqual(shown);
            if (changed)
            {
                var before = shown;
                shown = now;
                foreach (var p in before.Except(now).Reverse()) p.SendDisappearing();
                foreach (var p in now.Except(before)) p.SendAppearing();
            }
            if (now.Count == 0) return changed;
            foreach (var p in now) changed |= Render(p);
            foreach (IFlyoutPageController f in now.OfType<FlyoutPage>())
                if (f.DetailBounds != PhoneBounds) f.FlyoutBounds = f.DetailBounds = PhoneBounds;
            // Layout is always 360 by 640, whatever AndroidHost.Rotation says, where a turned
            // phone would swap width and height.
            if (now[0].Bounds != PhoneBounds) now[0].Layout(PhoneBounds);
            foreach (var p in now.Skip(1))
                if (p.Width <= 0 && p.Parent is Page parent) parent.ForceLayout();
            return changed;
        }

        /// <summary>What a renderer does for each element it creates; true if any was new.</summary>
        static bool Render(Element e)
        {
            // No native view is made here; only the flag a renderer would set is set.
            bool added = e is VisualElement ve && !ve.IsPlatformEnabled;
            if (added) ((VisualElement)e).IsPlatformEnabled = true;
            foreach (var c in ((IElementController)e).LogicalChildren.ToList()) added |= Render(c);
            return added;
        }

        /// <summary>The screen as text; also refreshes Items, which commands number against.</summary>
        public string Show()
        {
            var screen = new ScreenWriter();
            var path = VisiblePath();
            if (path.Count > 0) screen.Page(path);
            else screen.Line(0, "== (" + (Activity?.GetType().Name ?? "no activity") + ": no page) ==");
            if (MediaHost.IsWaiting) screen.Line(0, "(camera/gallery open: photo path)");
            lock (results) if (results.ContainsKey(SpeechRequest)) screen.Line(0, "(listening: say text)");
            foreach (var d in dialogs.ToList())
                screen.Line(0, d switch
                {
                    AlertArguments a => $"ALERT {a.Title}: {a.Message} " + (a.Accept == null ? "" : $"[{a.Accept}] ") + $"[{a.Cancel}]",
                    ActionSheetArguments s => $"ACTIONS {s.Title}: " + string.Join(" ", s.Buttons.Concat(new[] { s.Destruction, s.Cancel })
                        .Where(b => b != null).Select(b => "[" + b + "]")),
                    PromptArguments p => $"PROMPT {p.Title}: {p.Message} ({p.Placeholder}) [{p.Accept}] [{p.Cancel}]",
                    _ => d.ToString()
                });
            Items = screen.Items;
            return screen.ToString();
        }

        void Note(string line) { lock (notes) notes.AppendLine(line); }

        /// <summary>
        /// Exceptions are written to the notes and the host goes on, where Android would end the
        /// process on an unhandled exception.
        /// </summary>
        void Crash(Exception ex)
        {
            if (ex is TargetInvocationException { InnerException: not null }) ex = ex.InnerException;
            Note("exception: " + ex.GetType().Name + ": " + ex.Message + "\n" +
                 string.Join("\n", (ex.StackTrace ?? "").Split('\n').Take(6)));
        }

        string Flush() { lock (notes) { string s = notes.ToString(); notes.Clear(); return s; } }

        /// <summary>Ends the host; `quit` first pauses and stops the activity in front, as leaving the app does.</summary>
        void End(bool leave)
        {
            if (Ended) return;
            Ended = true;
            try
            {
                if (leave && Activity != null && !AndroidHost.ProcessKilled)
                {
                    Activity.HostPause();
                    Activity.HostStop();
                    HostLooper.Main.Pump(Settle, MaxPump);
                }
            }
            catch (Exception ex) { Crash(ex); }
            AndroidHost.Recorded -= OnRecorded;
            AndroidHost.ActivityRequested -= OnActivityRequested;
            AndroidHost.ActivityForResultRequested -= OnActivityForResult;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
            AndroidHost.EndProcess();
        }

        public void Dispose() => End(true);
    }
}
