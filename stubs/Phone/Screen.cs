// Stand-in for the phone's screen: what a person sees of the app, as text, and what they can do
// with it, one command a line. Runs on the phone's UI thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Plugin.Calendars;
using Plugin.FirebasePushNotification;
using Syncfusion.SfRating.XForms;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

namespace Zenmelio.Phone
{
    public class Screen
    {
        public const string Help =
            "Commands: tap N | type N text | pick N choice | date N yyyy-mm-dd | set N value | toggle N | select N item | " +
            "refresh N | tab N | back | answer <button text or number> | push title|body|type | open title|body|type | " +
            "calendar | wait seconds | screen | quit";

        readonly PhonePlatform phone;
        readonly List<Element> numbered = new List<Element>();
        readonly Dictionary<ListView, List<(object Item, Cell Cell, int Group, int Index)>> lists = new Dictionary<ListView, List<(object, Cell, int, int)>>();
        int eventsShown, launcherShown, browserShown;

        public Screen(PhonePlatform phone)
        {
            this.phone = phone;
        }

        // ---- what a person sees ----

        public string Render()
        {
            numbered.Clear();
            lists.Clear();
            var text = new StringBuilder();
            var popups = NavigationExtensions.OpenPopups;
            var pages = phone.VisiblePages();

            if (popups.Count > 0)
            {
                text.AppendLine($"=== popup over {Title(pages.LastOrDefault())} ===");
                Walk(popups[popups.Count - 1].Content, text, 1);
            }
            else if (pages.Count > 0)
            {
                if (pages[0] != phone.App.MainPage)
                    text.AppendLine("(modal page)");
                foreach (var tabs in pages.OfType<TabbedPage>())
                    text.AppendLine("Tabs: " + string.Join(" | ", tabs.Children.Select((tab, i) =>
                        $"{i + 1} {TabName(tab)}{(tab == tabs.CurrentPage ? " *" : "")}")));
                var page = pages[pages.Count - 1];
                text.AppendLine($"=== {Title(page)} ===");
                Walk((page as ContentPage)?.Content, text, 1);
            }

            lock (phone.Alerts)
            {
                foreach (var alert in phone.Alerts)
                    text.AppendLine($"*** ALERT: {alert.Title} | {alert.Message} | " +
                        string.Join("  ", alert.Buttons.Select((b, i) => $"({i + 1}) {b}")));
            }

            foreach (var opened in Xamarin.Essentials.Launcher.Opened.Skip(launcherShown))
                text.AppendLine("Launcher opened: " + opened);
            launcherShown = Xamarin.Essentials.Launcher.Opened.Count;
            foreach (var opened in Xamarin.Essentials.Browser.Opened.Skip(browserShown))
                text.AppendLine("Browser opened: " + opened);
            browserShown = Xamarin.Essentials.Browser.Opened.Count;
            lock (phone.Events)
            {
                foreach (var happening in phone.Events.Skip(eventsShown))
                    text.AppendLine(happening);
                eventsShown = phone.Events.Count;
            }
            if (phone.Badge > 0)
                text.AppendLine($"Badge: {phone.Badge}");
            return text.ToString();
        }

        static string Title(Page page) => page == null ? "" : string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title;

        static string TabName(Page tab) =>
            !string.IsNullOrEmpty(tab.Title) ? tab.Title : (tab.IconImageSource as FileImageSource)?.File ?? tab.GetType().Name;

        static bool Shown(Element element) =>
            !(element is VisualElement visual) || (visual.IsVisible && visual.Opacity > 0);

        static string ImageName(ImageSource source) =>
            source is FileImageSource file ? file.File : source is StreamImageSource ? "picture" : source?.ToString();

        static string LabelText(Label label) =>
            label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;

        static TapGestureRecognizer Taps(Element element) =>
            (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();

        string Number(Element element)
        {
            numbered.Add(element);
            return $"[{numbered.Count}]";
        }

        void Line(StringBuilder text, int depth, string line) => text.Append(' ', depth * 2).AppendLine(line);

        void Walk(Element element, StringBuilder text, int depth)
        {
            if (element == null || !Shown(element))
                return;

            switch (element)
            {
                case Label label:
                    var words = LabelText(label);
                    if (!string.IsNullOrWhiteSpace(words))
                        Line(text, depth, $"{Number(label)} {(Taps(label) != null ? "tappable " : "")}\"{words.Replace("\n", " / ")}\"");
                    return;
                case Entry entry:
                    Line(text, depth, $"{Number(entry)} entry ({entry.Placeholder}): \"{(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}\"{Disabled(entry)}");
                    return;
                case Button button:
                    // An icon font glyph (a private-use character) shows as its code.
                    var caption = button.Text?.Length == 1 && button.Text[0] >= '\uE000' && button.Text[0] <= '\uF8FF' ? $"icon {(int)button.Text[0]:X4}"
                        : !string.IsNullOrEmpty(button.Text) ? button.Text
                        : ImageName(button.ImageSource) ?? ImageName((button.Parent as Layout<View>)?.Children.OfType<Image>().FirstOrDefault()?.Source) ?? "";
                    Line(text, depth, $"{Number(button)} button \"{caption}\"{Disabled(button)}");
                    return;
                case ImageButton imageButton:
                    Line(text, depth, $"{Number(imageButton)} image button {ImageName(imageButton.Source)}{Disabled(imageButton)}");
                    return;
                case Switch toggle:
                    Line(text, depth, $"{Number(toggle)} switch {(toggle.IsToggled ? "on" : "off")}{Disabled(toggle)}");
                    return;
                case CheckBox check:
                    Line(text, depth, $"{Number(check)} check box {(check.IsChecked ? "[x]" : "[ ]")}{Disabled(check)}");
                    return;
                case Picker picker:
                    var choices = picker.Items.Select((choice, i) => $"{i + 1} {choice}");
                    Line(text, depth, $"{Number(picker)} picker ({picker.Title}): {(picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "-")}  choices: {string.Join(", ", choices)}{Disabled(picker)}");
                    return;
                case Views.Controls.ExtendedDatePicker nullableDate when nullableDate.NullableDate == null:
                    Line(text, depth, $"{Number(nullableDate)} date picker: -");
                    return;
                case DatePicker datePicker:
                    Line(text, depth, $"{Number(datePicker)} date picker: {datePicker.Date:yyyy-MM-dd}");
                    return;
                case TimePicker timePicker:
                    Line(text, depth, $"{Number(timePicker)} time picker: {timePicker.Time:hh\\:mm}");
                    return;
                case SfRating rating:
                    Line(text, depth, $"{Number(rating)} rating {rating.Value}/{rating.ItemCount}");
                    return;
                case Image image:
                    // Backgrounds fill their area; other images are icons and pictures a person notices.
                    if (Taps(image) != null)
                        Line(text, depth, $"{Number(image)} tappable image {ImageName(image.Source)}");
                    else if (image.Aspect != Aspect.AspectFill && image.Source != null)
                        Line(text, depth, $"(image {ImageName(image.Source)})");
                    return;
                case Lottie.Forms.AnimationView _:
                    Line(text, depth, "(busy...)");
                    return;
                case ListView list:
                    WalkList(list, text, depth);
                    return;
            }

            if (Taps(element) != null)
                Line(text, depth, $"{Number(element)} tappable area:");
            foreach (var child in element.LogicalChildren)
                Walk(child, text, Taps(element) != null ? depth + 1 : depth);
        }

        static string Disabled(VisualElement element) => element.IsEnabled ? "" : " (disabled)";

        void WalkList(ListView list, StringBuilder text, int depth)
        {
            var controller = (IListViewController)list;
            var rows = new List<(object, Cell, int, int)>();
            lists[list] = rows;
            Line(text, depth, $"{Number(list)} list{(list.IsPullToRefreshEnabled ? " (pull to refresh)" : "")}:");
            Walk(controller.HeaderElement, text, depth + 1);

            void Row(object item, int group, int index, string label)
            {
                var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : list.ItemTemplate;
                var cell = template?.CreateContent() as Cell ?? new TextCell { Text = item?.ToString() };
                cell.BindingContext = item;
                cell.Parent = list;
                rows.Add((item, cell, group, index));
                Line(text, depth + 1, $"{label}.");
                if (cell is ViewCell viewCell)
                    Walk(viewCell.View, text, depth + 2);
                else if (cell is TextCell textCell)
                    Line(text, depth + 2, $"\"{textCell.Text}\" {textCell.Detail}");
            }

            var source = list.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            int number = 0;
            for (int i = 0; i < source.Count; i++)
            {
                if (!list.IsGroupingEnabled)
                {
                    Row(source[i], -1, i, $"item {++number}");
                    continue;
                }

                var header = list.GroupHeaderTemplate?.CreateContent() as ViewCell;
                if (header != null)
                {
                    header.BindingContext = source[i];
                    header.Parent = list;
                    Walk(header.View, text, depth + 1);
                }
                var members = ((IEnumerable)source[i]).Cast<object>().ToList();
                for (int j = 0; j < members.Count; j++)
                    Row(members[j], i, j, $"item {++number}");
            }
            Walk(controller.FooterElement, text, depth + 1);
        }

        // ---- what a person does ----

        /// <summary>Carries out one command; returns what went wrong, or null.</summary>
        public string Execute(string command)
        {
            var parts = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return null;

            string argument(int index) => parts.Length > index ? parts[index] : "";
            Element target = null;
            if (parts.Length > 1 && int.TryParse(parts[1], out var n) && n >= 1 && n <= numbered.Count)
                target = numbered[n - 1];

            var verb = parts[0].ToLowerInvariant();
            lock (phone.Alerts)
            {
                // An alert is modal: it has to be answered first.
                if (phone.Alerts.Count > 0 && !new[] { "answer", "push", "open", "calendar", "screen" }.Contains(verb))
                    return "Answer the alert first";
            }
            // A popup is modal too, and back does not close it.
            if (NavigationExtensions.OpenPopups.Count > 0 && (verb == "tab" || verb == "back"))
                return "Close the popup first";

            switch (verb)
            {
                case "tap":
                    return Tap(target);
                case "type" when target is Entry entry:
                    entry.Text = parts.Length > 2 ? parts[2] : "";
                    return null;
                case "pick" when target is Picker picker && int.TryParse(argument(2), out var choice) && choice >= 1 && choice <= picker.Items.Count:
                    picker.SelectedIndex = choice - 1;
                    return null;
                case "date" when target is DatePicker datePicker && DateTime.TryParseExact(argument(2), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date):
                    datePicker.Date = date;
                    return null;
                case "set" when target is SfRating rating && double.TryParse(argument(2), NumberStyles.Float, CultureInfo.InvariantCulture, out var value):
                    rating.Value = value;
                    return null;
                case "set" when target is TimePicker timePicker && TimeSpan.TryParse(argument(2), CultureInfo.InvariantCulture, out var time):
                    timePicker.Time = time;
                    return null;
                case "toggle" when target is Switch toggle && toggle.IsEnabled:
                    toggle.IsToggled = !toggle.IsToggled;
                    return null;
                case "toggle" when target is CheckBox check && check.IsEnabled:
                    check.IsChecked = !check.IsChecked;
                    return null;
                case "select" when target is ListView list && int.TryParse(argument(2), out var row) && row >= 1 && row <= lists[list].Count:
                    var (_, cell, group, index) = lists[list][row - 1];
                    if (group < 0)
                        list.NotifyRowTapped(index, cell);
                    else
                        list.NotifyRowTapped(group, index, cell);
                    return null;
                case "refresh" when target is ListView refreshed:
                    refreshed.IsRefreshing = true;
                    refreshed.SendRefreshing();
                    return null;
                case "tab" when int.TryParse(argument(1), out var tab):
                    var tabs = phone.VisiblePages().OfType<TabbedPage>().FirstOrDefault();
                    if (tabs == null || tab < 1 || tab > tabs.Children.Count)
                        return "No such tab";
                    tabs.CurrentPage = tabs.Children[tab - 1];
                    return null;
                case "back":
                    return Back();
                case "answer":
                    return Answer(command.Trim().Substring(parts[0].Length).Trim());
                case "push":
                case "open":
                    var fields = command.Trim().Substring(parts[0].Length).Trim().Split('|');
                    var data = new Dictionary<string, object>
                    {
                        ["title"] = fields[0],
                        ["body"] = fields.Length > 1 ? fields[1] : "",
                        ["badge"] = "1",
                        ["type"] = fields.Length > 2 ? fields[2] : "0"
                    };
                    if (parts[0] == "push")
                        CrossFirebasePushNotification.Current.Receive(data);
                    else
                        CrossFirebasePushNotification.Current.Open(data);
                    return null;
                case "calendar":
                    var events = CrossCalendars.Current.Events;
                    phone.Record(events.Count == 0 ? "Calendar: no events" : "Calendar:\n" + string.Join("\n", events.Select(e =>
                        $"  {e.Key.Name}: {e.Value.Name} {e.Value.Start:yyyy-MM-dd HH:mm}-{e.Value.End:HH:mm}")));
                    return null;
                case "screen":
                    return null;
                default:
                    return "Not understood. " + Help;
            }
        }

        string Tap(Element target)
        {
            if (target is VisualElement visual && !visual.IsEnabled)
                return "That is disabled";
            switch (target)
            {
                case Button button:
                    button.SendClicked();
                    return null;
                case ImageButton imageButton:
                    imageButton.SendClicked();
                    return null;
            }
            // A tap lands on the nearest view that takes taps.
            for (var element = target; element != null; element = element.Parent)
            {
                if (Taps(element) is TapGestureRecognizer recognizer)
                {
                    recognizer.SendTapped((View)element);
                    return null;
                }
            }
            return "Nothing to tap there";
        }

        string Back()
        {
            var root = phone.App.MainPage;
            var modals = root.Navigation.ModalStack;
            var top = modals.Count > 0 ? modals[modals.Count - 1] : root;
            if (top.SendBackButtonPressed())
                return null;
            if (modals.Count > 0)
            {
                root.Navigation.PopModalAsync();
                return null;
            }
            return "Nothing to go back to (the app would close)";
        }

        string Answer(string chosen)
        {
            Alert alert;
            lock (phone.Alerts) alert = phone.Alerts.LastOrDefault();
            if (alert == null)
                return "No alert to answer";

            var button = int.TryParse(chosen, out var index) && index >= 1 && index <= alert.Buttons.Count
                ? alert.Buttons[index - 1]
                : alert.Buttons.FirstOrDefault(b => string.Equals(b, chosen, StringComparison.OrdinalIgnoreCase));
            if (button == null)
                return "The alert has no such button";

            alert.Answer(button);
            return null;
        }
    }
}
