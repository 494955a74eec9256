// Host stand-in for the phone and Xamarin.Forms' platform, written for this project:
// the screen as text. It walks what the phone would show and numbers each control a command can reach.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Xamarin.Forms;

namespace Host
{
    /// <summary>One numbered line of the screen and what the commands do with it.</summary>
    public class Target
    {
        public string Text;
        public bool Disabled;
        public Action Tap;
        public Action<string> Type;
        public Action Enter;
        public Action<string> Pick;
    }

    public sealed class Screen
    {
        /// <summary>
        /// Rows stop at 100 here: a ListView then prints "(more rows)" and a CollectionView or
        /// CarouselView prints nothing more. On the phone, every row can be reached by scrolling.
        /// </summary>
        private const int MaxRows = 100;
        private static readonly ConditionalWeakTable<ItemsView, List<KeyValuePair<object, View>>> ItemViews =
            new ConditionalWeakTable<ItemsView, List<KeyValuePair<object, View>>>();

        private readonly StringBuilder _text = new StringBuilder();
        private readonly List<Target> _targets = new List<Target>();

        public string Text => _text.ToString();

        /// <summary>The numbered lines: Targets[0] is line 1.</summary>
        public IReadOnlyList<Target> Targets => _targets;

        /// <summary>Reads the screen; call it on the UI thread: Platform.Loop.Invoke(Screen.Read).</summary>
        public static Screen Read()
        {
            var screen = new Screen();
            screen.ReadApp();
            return screen;
        }

        /// <summary>The top modal page if any, else the main page.</summary>
        public static Page TopPage()
        {
            var main = Application.Current?.MainPage;
            var modal = main?.Navigation.ModalStack;
            return modal != null && modal.Count > 0 ? modal[modal.Count - 1] : main;
        }

        /// <summary>The pages on screen, outer first: containers, the side menu page, the page shown.</summary>
        public static List<Page> VisiblePages()
        {
            var pages = new List<Page>();
            for (var page = TopPage(); page != null; page = Inner(page))
            {
                pages.Add(page);
                if (page is FlyoutPage flyout && flyout.Flyout != null)
                    pages.Add(flyout.Flyout);
            }
            return pages;
        }

        private static Page Inner(Page page)
        {
            return page switch
            {
                FlyoutPage flyout => flyout.Detail,
                NavigationPage navigation => navigation.CurrentPage,
                TabbedPage tabbed => tabbed.CurrentPage,
                CarouselPage carousel => carousel.CurrentPage,
                _ => null,
            };
        }

        private void ReadApp()
        {
            var top = TopPage();
            if (top == null)
            {
                Info("(no page)");
                return;
            }
            var chain = new List<Page>();
            for (var page = top; page != null; page = Inner(page))
                chain.Add(page);
            var leaf = chain[chain.Count - 1];
            if (Platform.UserDialogs?.IsLoading == true)
                Info("(loading" + (Platform.UserDialogs.LoadingTitle != null ? ": " + Platform.UserDialogs.LoadingTitle : "") + ")");

            var dialog = Platform.TopDialog();
            if (dialog != null)
            {
                Info("=== " + dialog.Kind + (string.IsNullOrEmpty(dialog.Title) ? "" : ": " + dialog.Title) + " ===");
                if (!string.IsNullOrEmpty(dialog.Message))
                    Info(OneLine(dialog.Message));
                if (dialog.Input != null)
                    Add("entry: " + dialog.Input, 0).Type = s => dialog.Input = s;
                for (int i = 0; i < dialog.Buttons.Count; i++)
                {
                    int index = i;
                    Add("button: " + dialog.Buttons[i], 0).Tap = () => dialog.Answer(index);
                }
                Info("(over: " + PageTitle(leaf) + ")");
                return;
            }

            Info("=== " + PageTitle(leaf) + " ===");
            var flyoutPage = chain.OfType<FlyoutPage>().FirstOrDefault();
            if (flyoutPage != null && flyoutPage.IsPresented && flyoutPage.Flyout != null)
            {
                Info("--- side menu: " + PageTitle(flyoutPage.Flyout) + " ---");
                Walk(flyoutPage.Flyout, 0, false);
                return;
            }
            foreach (var tabbed in chain.OfType<TabbedPage>())
                foreach (var tab in tabbed.Children)
                    Add("tab: " + tab.Title + (tab == tabbed.CurrentPage ? " *" : ""), 0).Tap = () => tabbed.CurrentPage = tab;
            foreach (var item in chain.SelectMany(p => p.ToolbarItems))
                Add("toolbar: " + (item.Text ?? ImageName(item.IconImageSource)), 0, !item.IsEnabled).Tap = ((IMenuItemController)item).Activate;
            Walk(leaf, 0, false);
        }

        private static string PageTitle(Page page)
        {
            var title = page.Title;
            var titleView = NavigationPage.GetTitleView(page);
            if (string.IsNullOrEmpty(title) && titleView != null)
                title = Summary(titleView);
            var type = page.GetType();
            return (title ?? "") + (type == typeof(ContentPage) ? "" : " [" + type.Name + "]");
        }

        private void Info(string text, int depth = 0)
        {
            _text.Append(' ', depth * 3).AppendLine(text);
        }

        private Target Add(string text, int depth, bool disabled = false)
        {
            var target = new Target { Text = text + (disabled ? " (disabled)" : ""), Disabled = disabled };
            _targets.Add(target);
            _text.Append(' ', depth * 3).Append(_targets.Count).Append(". ").AppendLine(text);
            return target;
        }

        private Target Control(string text, VisualElement element, int depth) => Add(text, depth, !element.IsEnabled);

        // "inner": inside a list row, whose line already shows the labels.
        private void Walk(Element element, int depth, bool inner)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            var view = element as View;
            var tap = view?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            switch (element)
            {
                case Label label:
                    if (tap != null)
                        Control("label (tap): " + LabelText(label), label, depth).Tap = () => tap.SendTapped(label);
                    else if (!inner && LabelText(label).Length > 0)
                        Add("label: " + LabelText(label), depth);
                    return;
                case Button button:
                    Control("button: " + OneLine(button.Text ?? ImageName(button.ImageSource)), button, depth).Tap = button.SendClicked;
                    return;
                case InputView input:
                    var kind = input is Entry ? "entry: " : input is Editor ? "editor: " : input is SearchBar ? "search: " : "input: ";
                    var target = Add(kind + Shown(input.Text, input.Placeholder, (input as Entry)?.IsPassword == true), depth, !input.IsEnabled || input.IsReadOnly);
                    target.Type = s =>
                    {
                        // as a user types: focus the field, set its text, leave it
                        ((IElementController)input).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                        // Type sets the whole text in one assignment, so TextChanged fires once
                        // with the final text. A phone keyboard changes the text key by key and
                        // fires TextChanged at each step.
                        input.Text = s;
                        ((IElementController)input).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                    };
                    target.Enter = input switch { Entry e => e.SendCompleted, Editor e => e.SendCompleted, SearchBar e => e.OnSearchButtonPressed, _ => null };
                    return;
                case Switch toggle:
                    Control("switch: " + (toggle.IsToggled ? "on" : "off"), toggle, depth).Tap = () => toggle.IsToggled = !toggle.IsToggled;
                    return;
                case CheckBox check:
                    Control("checkbox: " + (check.IsChecked ? "[x]" : "[ ]"), check, depth).Tap = () => check.IsChecked = !check.IsChecked;
                    return;
                case Picker picker:
                    // Only the first 20 items are listed here, numbered from 0, while the phone's
                    // picker offers all of them. Pick takes that number as the new SelectedIndex.
                    var items = string.Join(" | ", picker.Items.Take(20).Select((s, i) => i + " " + s));
                    var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "-";
                    Control("picker " + picker.Title + ": " + selected + "  [" + items + "]", picker, depth).Pick =
                        s => picker.SelectedIndex = int.Parse(s, CultureInfo.InvariantCulture);
                    return;
                case DatePicker date:
                    Control("date: " + date.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), date, depth).Pick =
                        s => date.Date = DateTime.ParseExact(s, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    return;
                case TimePicker time:
                    Control("time: " + time.Time.ToString(@"hh\:mm", CultureInfo.InvariantCulture), time, depth).Pick =
                        s => time.Time = TimeSpan.ParseExact(s, @"hh\:mm", CultureInfo.InvariantCulture);
                    return;
                case ListView list:
                    Rows(list, depth);
                    return;
                case ItemsView itemsView:
                    Items(itemsView, depth);
                    return;
                case Xamarin.Forms.Maps.Map map:
                    foreach (var pin in map.Pins.ToList())
                        Add("pin: " + pin.Label + (string.IsNullOrEmpty(pin.Address) ? "" : " | " + pin.Address), depth).Tap = pin.SendClicked;
                    if (map.Pins.Count == 0)
                        Info("(map, no pins)", depth);
                    return;
                case WebView web:
                    Info("web: " + ((web.Source as UrlWebViewSource)?.Url ?? (web.Source as HtmlWebViewSource)?.Html), depth);
                    return;
                case ActivityIndicator busy:
                    if (busy.IsRunning)
                        Info("(busy)", depth);
                    return;
                case Image image:
                    if (tap != null)
                        Control("image (tap): " + ImageName(image.Source), image, depth).Tap = () => tap.SendTapped(image);
                    return;
            }
            bool controls = tap != null && HasControls(element);
            if (tap != null)
                Control("tap: " + (controls ? "(area)" : Summary(view)), view, depth).Tap = () => tap.SendTapped(view);
            if (tap == null || controls)
                foreach (var child in ((IElementController)element).LogicalChildren)
                    if (child is View)
                        Walk(child, depth, inner);
        }

        private void Rows(ListView list, int depth)
        {
            if (list.HeaderElement is View header)
                Walk(header, depth, false);
            var items = list.TemplatedItems;
            int shown = 0;
            if (list.IsGroupingEnabled)
            {
                for (int g = 0; g < items.Count && shown < MaxRows; g++)
                {
                    var group = ((ITemplatedItemsList<Cell>)items).GetGroup(g);
                    Info("-- " + CellText(group.HeaderContent) + " --", depth);
                    for (int i = 0; i < group.Count && shown < MaxRows; i++, shown++)
                        Row(list, g, i, group[i], depth);
                }
            }
            else
            {
                for (int i = 0; i < items.Count && shown < MaxRows; i++, shown++)
                    Row(list, -1, i, items[i], depth);
            }
            if (items.Count == 0)
                Info("(empty list)", depth);
            else if (shown == MaxRows)
                Info("(more rows)", depth);
            if (list.FooterElement is View footer)
                Walk(footer, depth, false);
        }

        private void Row(ListView list, int group, int index, Cell cell, int depth)
        {
            var target = Add("row: " + CellText(cell) + (list.SelectedItem != null && Equals(list.SelectedItem, cell.BindingContext) ? " *" : ""), depth, !cell.IsEnabled);
            if (cell is SwitchCell switchCell)
                target.Tap = () => switchCell.On = !switchCell.On;
            else if (group < 0)
                target.Tap = () => list.NotifyRowTapped(index, cell);
            else
                target.Tap = () => list.NotifyRowTapped(group, index, cell);
            if (cell is ViewCell viewCell && viewCell.View != null)
                Walk(viewCell.View, depth + 1, true);
        }

        private static string CellText(Cell cell)
        {
            return cell switch
            {
                null => "",
                TextCell text => OneLine(text.Text) + (string.IsNullOrEmpty(text.Detail) ? "" : " | " + OneLine(text.Detail)),
                EntryCell entry => entry.Label + ": " + Shown(entry.Text, entry.Placeholder, false),
                SwitchCell toggle => toggle.Text + ": " + (toggle.On ? "on" : "off"),
                ViewCell view => view.View == null ? "" : Summary(view.View),
                _ => cell.GetType().Name,
            };
        }

        // CollectionView and CarouselView: each item's view is made once from its template and kept.
        private void Items(ItemsView itemsView, int depth)
        {
            var structured = itemsView as StructuredItemsView;
            if (structured?.Header is View header)
                Walk(header, depth, false);
            var items = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            // Kept views are dropped only when their item leaves ItemsSource. The platform makes
            // views only for items scrolled into view and reuses them for other items, so a view
            // here keeps its state for the life of its item.
            var cache = ItemViews.GetOrCreateValue(itemsView);
            foreach (var stale in cache.Where(p => !items.Contains(p.Key)).ToList())
            {
                cache.Remove(stale);
                if (stale.Value != null)
                    itemsView.RemoveLogicalChild(stale.Value);
            }
            var selectable = itemsView as SelectableItemsView;
            var carousel = itemsView as CarouselView;
            for (int i = 0; i < items.Count && i < MaxRows; i++)
            {
                var item = items[i];
                var view = ItemView(itemsView, cache, item);
                bool current = selectable != null && Equals(selectable.SelectedItem, item)
                    || carousel != null && carousel.Position == i;
                var target = Add("item: " + (view != null ? Summary(view) : OneLine(item?.ToString())) + (current ? " *" : ""), depth);
                int position = i;
                // A tap selects an item only in Single mode here. In Multiple mode the phone adds
                // a tapped item to SelectedItems, but here such items get no tap.
                if (selectable?.SelectionMode == SelectionMode.Single)
                    target.Tap = () => selectable.SelectedItem = item;
                else if (carousel != null)
                    target.Tap = () => carousel.Position = position;
                if (view != null)
                    Walk(view, depth + 1, true);
            }
            if (items.Count == 0)
            {
                if (itemsView.EmptyView is View empty)
                    Walk(empty, depth, false);
                else
                    Info(itemsView.EmptyView != null ? OneLine(itemsView.EmptyView.ToString()) : "(empty list)", depth);
            }
            if (structured?.Footer is View footer)
                Walk(footer, depth, false);
        }

        private static View ItemView(ItemsView itemsView, List<KeyValuePair<object, View>> cache, object item)
        {
            foreach (var pair in cache)
                if (Equals(pair.Key, item))
                    return pair.Value;
            var template = itemsView.ItemTemplate;
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, itemsView);
            var content = template?.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view != null)
            {
                // as Android's item holder: the item is the view's context before the view is attached
                view.BindingContext = item;
                itemsView.AddLogicalChild(view);
            }
            cache.Add(new KeyValuePair<object, View>(item, view));
            return view;
        }

        private static bool HasControls(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                if (child is VisualElement visual && !visual.IsVisible)
                    continue;
                if (child is Button || child is InputView || child is Switch || child is CheckBox || child is Picker
                    || child is DatePicker || child is TimePicker || child is ListView || child is ItemsView
                    || child is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any()
                    || HasControls(child))
                    return true;
            }
            return false;
        }

        /// <summary>The texts inside a view, joined, for a list row or a tappable area.</summary>
        public static string Summary(Element element)
        {
            var texts = new List<string>();
            Collect(element, texts);
            var summary = string.Join(" | ", texts);
            return summary.Length > 160 ? summary.Substring(0, 157) + "..." : summary;
        }

        private static void Collect(Element element, List<string> texts)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            string text = element switch
            {
                Label label => LabelText(label),
                Button button => "[" + button.Text + "]",
                Entry entry => Shown(entry.Text, entry.Placeholder, entry.IsPassword),
                Switch toggle => toggle.IsToggled ? "on" : "off",
                CheckBox check => check.IsChecked ? "[x]" : "[ ]",
                _ => null,
            };
            if (!string.IsNullOrEmpty(text))
                texts.Add(text);
            if (!(element is Label))
                foreach (var child in ((IElementController)element).LogicalChildren)
                    if (child is View)
                        Collect(child, texts);
        }

        private static string LabelText(Label label)
        {
            var spans = label.FormattedText?.Spans;
            return OneLine(spans != null && spans.Count > 0 ? string.Concat(spans.Select(s => s.Text)) : label.Text);
        }

        private static string Shown(string text, string placeholder, bool password)
        {
            if (string.IsNullOrEmpty(text))
                return "(" + placeholder + ")";
            return password ? new string('*', text.Length) : OneLine(text);
        }

        private static string ImageName(ImageSource source)
        {
            return source switch
            {
                null => "(image)",
                FileImageSource file => file.File,
                UriImageSource uri => uri.Uri?.ToString(),
                FontImageSource font => font.Glyph,
                _ => source.GetType().Name,
            };
        }

        private static string OneLine(string text) =>
            text == null ? "" : text.Replace("\r\n", "\n").Replace('\r', '\n').Trim().Replace("\n", " / ");
    }
}
