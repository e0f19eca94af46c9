// Stand-in host that plays Android's part: what the phone screen shows, read from the Forms visual tree, each thing numbered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using SignaturePad.Forms;

namespace DralaVio.Host
{
    /// <summary>One numbered thing on the screen; Target is the Element, ToolbarItem, Cell or FlyoutPage (menu).</summary>
    public sealed class ScreenItem
    {
        public int Number { get; internal set; }
        public string Kind { get; internal set; }
        public string Text { get; internal set; }
        public object Target { get; internal set; }
        public ListView List { get; internal set; }      // list rows: the list, the group (-1 if none) and the index in it
        public int Group { get; internal set; } = -1;
        public int Index { get; internal set; }
        public override string ToString() => $"[{Number}] {Kind}: {Text}";
    }

    sealed class ScreenWriter
    {
        readonly StringBuilder text = new StringBuilder();
        public readonly List<ScreenItem> Items = new List<ScreenItem>();

        public override string ToString() => text.ToString();

        public void Line(int depth, string s) => text.Append(' ', depth * 2).AppendLine(s);

        ScreenItem Add(int depth, string kind, string s, object target)
        {
            var item = new ScreenItem { Number = Items.Count + 1, Kind = kind, Text = s, Target = target };
            Items.Add(item);
            Line(depth, item.ToString());
            return item;
        }

        /// <summary>The visible path: the root page (or top modal) down to the page in front.</summary>
        public void Page(IList<Page> path)
        {
            Line(0, "== " + string.Join(" > ", path.Select(p => p.Title).Where(t => !string.IsNullOrEmpty(t))) +
                    (path.Any(p => p.IsBusy) ? " (busy)" : "") + " ==");
            foreach (var flyout in path.OfType<FlyoutPage>().Where(f => !f.IsPresented))
                Add(0, "menu", "open the side menu", flyout);
            foreach (var item in path.SelectMany(p => p.ToolbarItems))
                Add(0, "toolbar", (string.IsNullOrEmpty(item.Text) ? ImageName(item.IconImageSource) : item.Text) + (item.IsEnabled ? "" : " (disabled)"), item);
            Walk(path.Last(), 0, false);
        }

        static bool HasTap(Element e) => e is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        static string Quote(string s, string placeholder) =>
            "\"" + s + "\"" + (string.IsNullOrEmpty(placeholder) ? "" : " (" + placeholder + ")");

        static string LabelText(Label l) =>
            (l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text ?? "").Replace("\n", " / ");

        static string ImageName(ImageSource s) =>
            s is FileImageSource f ? f.File : s is UriImageSource u ? u.Uri?.ToString() : s == null ? "none" : "picture";

        /// <summary>The texts a row or a tappable frame shows.</summary>
        static IEnumerable<string> Texts(Element e)
        {
            if (e is VisualElement ve && !ve.IsVisible) yield break;
            if (e is Label l) yield return LabelText(l);
            else if (e is Image im) yield return ImageName(im.Source);
            else foreach (var c in ((IElementController)e).LogicalChildren)
                foreach (var s in Texts(c)) yield return s;
        }

        static string CellText(Cell cell) => cell switch
        {
            SwitchCell s => s.Text + (s.On ? " [on]" : " [off]"),
            EntryCell en => en.Label + ": " + en.Text,
            TextCell t => t.Text + (string.IsNullOrEmpty(t.Detail) ? "" : " - " + t.Detail),
            ViewCell v when v.View != null => string.Join(" | ", Texts(v.View).Where(s => !string.IsNullOrEmpty(s))),
            _ => ""
        };

        void Walk(Element e, int depth, bool inRow)
        {
            if (e == null || e is VisualElement ve && !ve.IsVisible) return;
            string tap = HasTap(e) ? " (tap)" : "";
            switch (e)
            {
                case Label l:
                    // Inside a list row, a label gets no number of its own unless it has a tap
                    // gesture. The row's item already carries its text.
                    if (!inRow || tap != "") Add(depth, "label", LabelText(l) + tap, l);
                    return;
                case Button b: Add(depth, "button", b.Text + (b.IsEnabled ? "" : " (disabled)"), b); return;
                case Entry en: Add(depth, "entry", Quote(en.IsPassword ? new string('*', (en.Text ?? "").Length) : en.Text, en.Placeholder), en); return;
                case Editor ed: Add(depth, "editor", Quote(ed.Text, ed.Placeholder), ed); return;
                case Switch sw: Add(depth, "switch", (sw.IsToggled ? "on" : "off") + (sw.IsEnabled ? "" : " (disabled)"), sw); return;
                case Picker p:
                    // All options are listed at once, whereas on Android they show only after the
                    // picker's dialog is opened.
                    Add(depth, "picker", Quote(p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : "", p.Title) +
                        " options: " + string.Join(" | ", p.Items), p);
                    return;
                case DatePicker d: Add(depth, "date", d.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), d); return;
                case Slider s: Add(depth, "slider", s.Value.ToString(CultureInfo.InvariantCulture) + $" ({s.Minimum}..{s.Maximum})", s); return;
                case Stepper st: Add(depth, "stepper", st.Value.ToString(CultureInfo.InvariantCulture) + $" ({st.Minimum}..{st.Maximum})", st); return;
                case SignaturePadView pad: Add(depth, "signature", pad.IsBlank ? "blank" : "signed", pad); return;
                case Image im: if (!inRow || tap != "") Add(depth, "image", ImageName(im.Source) + tap, im); return;
                case ActivityIndicator ai: if (ai.IsRunning) Line(depth, "(working...)"); return;
                case ProgressBar pb: Line(depth, $"(progress {pb.Progress:P0})"); return;
                case WebView wv: Line(depth, "(web: " + ((wv.Source as UrlWebViewSource)?.Url ?? "page") + ")"); return;
                case ListView lv: List(lv, depth); return;
                case TableView tv: Table(tv, depth); return;
            }
            if (tap != "") Add(depth++, "tap", string.Join(" | ", Texts(e).Where(s => !string.IsNullOrEmpty(s))), e);
            foreach (var c in ((IElementController)e).LogicalChildren) Walk(c, depth, inRow);
        }

        void List(ListView lv, int depth)
        {
            if (lv.Header is View header) Walk(header, depth, false);
            var items = lv.TemplatedItems;
            if (lv.IsGroupingEnabled)
                for (int g = 0; g < items.Count; g++)
                {
                    Line(depth, "-- " + CellText(items[g]));
                    var group = ((ITemplatedItemsList<Cell>)items).GetGroup(g);
                    for (int i = 0; i < group.Count; i++) Row(lv, g, i, group[i], depth + 1);
                }
            else
                for (int i = 0; i < items.Count; i++) Row(lv, -1, i, items[i], depth + 1);
            if (items.Count == 0) Line(depth, "(empty list)");
            if (lv.Footer is View footer) Walk(footer, depth, false);
        }

        void Row(ListView lv, int group, int index, Cell cell, int depth)
        {
            bool selected = lv.SelectedItem != null && Equals(lv.SelectedItem, cell.BindingContext);
            var item = Add(depth, "row", CellText(cell) + (selected ? " (selected)" : ""), cell);
            item.List = lv; item.Group = group; item.Index = index;
            if (cell is ViewCell vc) Walk(vc.View, depth + 1, true);
        }

        void Table(TableView tv, int depth)
        {
            foreach (var section in tv.Root ?? new TableRoot())
            {
                if (!string.IsNullOrEmpty(section.Title)) Line(depth, "-- " + section.Title);
                foreach (var cell in section)
                    if (cell is SwitchCell sc) Add(depth + 1, "switch", sc.Text + (sc.On ? ": on" : ": off"), sc);
                    else if (cell is EntryCell ec) Add(depth + 1, "entry", ec.Label + " " + Quote(ec.Text, ec.Placeholder), ec);
                    else if (cell is ViewCell vc) Walk(vc.View, depth + 1, false);
                    else Add(depth + 1, "row", CellText(cell), cell);
            }
        }
    }
}
