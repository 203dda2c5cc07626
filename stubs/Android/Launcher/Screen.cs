// The screen as text: the Xamarin.Forms page on screen (Platform.Current), then the Android dialogs and popup menus
// over it. Each visible element is a line, indented by nesting, with its text or value (a button without text by its
// image's name); each element a finger could tap or type into gets a number. Taps and typing go in as the Android
// renderers hand them to Xamarin.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties;
using ZXing.Net.Mobile.Forms;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;
using Button = Xamarin.Forms.Button;
using DatePicker = Xamarin.Forms.DatePicker;
using Dialog = Android.App.Dialog;
using Switch = Xamarin.Forms.Switch;
using TimePicker = Xamarin.Forms.TimePicker;

namespace ZenreNor.Launcher
{
    internal sealed class Screen
    {
        private const int MaxItems = 50;
        private readonly StringBuilder _text = new StringBuilder();
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, AViewGroup> Rendered = new System.Runtime.CompilerServices.ConditionalWeakTable<View, AViewGroup>();
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, object> Cameras = new System.Runtime.CompilerServices.ConditionalWeakTable<View, object>();
        private readonly Dictionary<ItemsView, Dictionary<object, View>> _itemViews = new Dictionary<ItemsView, Dictionary<object, View>>();
        private List<Target> _targets = new List<Target>();
        private List<Target> _building;
        private bool _numbered;
        private bool _refused;

        private static Context Context => Android.App.Application.Context;

        /// <summary>Renders the screen; its numbers are those that Tap, Type and Enter take from then on.</summary>
        internal string Render(string status)
        {
            _text.Clear();
            _building = new List<Target>();
            _text.AppendLine(new string('-', 60));
            if (status != null)
            {
                Line(0, status);
            }
            else
            {
                var dialogs = Dialog.ShowingDialogs;
                var menus = PopupMenu.ShowingMenus;
                var page = Platform.Current?.ModalStack.LastOrDefault() ?? Xamarin.Forms.Application.Current?.MainPage;
                _numbered = dialogs.Count == 0 && menus.Count == 0;
                if (page == null)
                {
                    Line(0, "(no page yet)");
                }
                else
                {
                    Page(page, 0, !_numbered);
                }

                for (var i = 0; i < dialogs.Count; i++)
                {
                    _numbered = i == dialogs.Count - 1 && menus.Count == 0;
                    Line(0, "+-- dialog" + (!(dialogs[i] is AlertDialog) && dialogs[i].Title is string title && title.Length > 0 ? ": " + title : string.Empty));
                    NativeView(dialogs[i].Window.DecorView, 1);
                }

                for (var i = 0; i < menus.Count; i++)
                {
                    _numbered = i == menus.Count - 1;
                    Line(0, "+-- menu");
                    var menu = menus[i].Menu;
                    for (var j = 0; j < menu.Size(); j++)
                    {
                        var item = menu.GetItem(j);
                        Add(1, item.TitleFormatted?.ToString(), null, item.IsEnabled, () => menu.PerformIdentifierAction(item.ItemId, 0));
                    }
                }
            }

            _targets = _building;
            return _text.ToString().TrimEnd();
        }

        /// <summary>
        /// Marks the pages on screen as shown by a platform (IsPlatformEnabled), as their renderers do on a device:
        /// alerts and action sheets a page asked for then come out.
        /// </summary>
        internal static void ShowPages()
        {
            var pages = new List<Page>();
            for (var page = Platform.Current?.ModalStack.LastOrDefault() ?? Xamarin.Forms.Application.Current?.MainPage; page != null; page = Inner(page))
            {
                pages.Add(page);
            }

            void Collect(AView view)
            {
                if (view is IVisualElementRenderer renderer && renderer.Element is Page page)
                {
                    pages.Add(page);
                }

                for (var i = 0; i < ((view as AViewGroup)?.ChildCount ?? 0); i++)
                {
                    Collect(((AViewGroup)view).GetChildAt(i));
                }
            }

            Dialog.ShowingDialogs.ToList().ForEach(dialog => Collect(dialog.Window.DecorView));
            pages.Where(page => !page.IsPlatformEnabled).ToList().ForEach(page => page.IsPlatformEnabled = true);
        }

        /// <summary>Taps the element with the number or text.</summary>
        internal bool Tap(string key) => Act(key, target => target.Tap, "is a field: type " + key + " TEXT");

        /// <summary>Types the text into the field with the number or text (replacing its text); a text that is no value of the field is refused.</summary>
        internal bool Type(string key, string text)
        {
            _refused = false;
            return Act(key, target => target.Type == null ? null : () => target.Type(text), "takes no typing") && !_refused;
        }

        /// <summary>Presses the keyboard's enter key in the field.</summary>
        internal bool Enter(string key) => Act(key, target => target.Enter, "has no enter key");

        /// <summary>Long-presses the element with the number or text: a list row offers its context actions in a menu.</summary>
        internal bool Hold(string key) => Act(key, target => target.Hold, "offers nothing on a long press");

        private bool Act(string key, Func<Target, Action> action, string otherwise)
        {
            var target = int.TryParse(key, out var number) && number >= 1 && number <= _targets.Count ? _targets[number - 1]
                : _targets.FirstOrDefault(candidate => string.Equals(candidate.Text?.Trim(), key.Trim(), StringComparison.OrdinalIgnoreCase));
            var run = target == null ? null : action(target);
            Console.Write(target == null ? $"[nothing on the screen is \"{key}\"]\n" : !target.Enabled ? $"[\"{key}\" is disabled]\n" : run == null ? $"[\"{key}\" {otherwise}]\n" : string.Empty);
            if (run == null || !target.Enabled)
            {
                return false;
            }

            run();
            return true;
        }

        // ---- Pages

        private void Page(Page page, int depth, bool headerOnly)
        {
            var chain = new List<Page>();
            for (var current = page; current != null; current = Inner(current))
            {
                chain.Add(current);
            }

            var back = chain.OfType<NavigationPage>().Any(navigation => navigation.Navigation.NavigationStack.Count > 1) ? "< " : string.Empty;
            // A navigation page's own title names its tab; its action bar shows the titles of the pages in it.
            var title = string.Join(" / ", chain.Where(item => !(item is NavigationPage)).Select(item => item.Title).Where(item => !string.IsNullOrEmpty(item)).Distinct());
            Line(depth, $"== {(back + title).Trim()} ==" + (chain.Any(item => item.IsBusy) ? " (busy)" : string.Empty));

            foreach (var tabs in chain.OfType<TabbedPage>())
            {
                Line(depth, "tabs: " + string.Join(" | ", tabs.Children.Select(tab => Inline(tab.Title + (tab == tabs.CurrentPage ? "*" : string.Empty), tab.IsEnabled, () => tabs.CurrentPage = tab))));
            }

            var toolbar = chain.SelectMany(item => item.ToolbarItems).Distinct().ToList();
            if (toolbar.Count > 0)
            {
                Line(depth, "toolbar: " + string.Join(" | ", toolbar.Select(item => Inline(
                    !string.IsNullOrEmpty(item.Text) ? item.Text : "[" + ImageName(item.IconImageSource) + "]", item.IsEnabled, () => ((IMenuItemController)item).Activate()))));
            }

            if (!headerOnly)
            {
                Children(chain.Last(), depth + 1, false, false);

                // The title view in the action bar (e.g. a modal page's close button), last so that it takes the last number.
                if (NavigationPage.GetTitleView(chain.Last()) is View titleView)
                {
                    Walk(titleView, depth + 1, false, false);
                }
            }
        }

        /// <summary>The page shown inside a page: the current one of a navigation or tabbed page.</summary>
        private static Page Inner(Page page) => (page as IPageContainer<Page>)?.CurrentPage;

        // ---- Xamarin.Forms views

        private void Walk(Element element, int depth, bool quiet, bool grouped)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }

            if (element is View view && !(view is Button || view is ImageButton) && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                var text = Texts(view);
                // Every TapGestureRecognizer of the view fires on a single tap here, whatever its
                // NumberOfTapsRequired. On a device, Xamarin.Forms' Android tap handler fires only
                // the recognizers whose count matches the taps made, so one that needs two taps
                // waits for the second.
                Add(depth, text.Length > 0 ? text : "(" + view.GetType().Name + ")", null, view.IsEnabled,
                    () => view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList().ForEach(tap => tap.SendTapped(view)));
                Children(view, depth + 1, true, grouped);
                return;
            }

            // A view whose type has a registered renderer (an app's ExportRenderer) shows what its renderer draws, as on a device.
            if (element is View rendered && Xamarin.Forms.Internals.Registrar.Registered.GetHandlerType(rendered.GetType()) != null)
            {
                var native = Rendered.GetValue(rendered, v => Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(v, Android.App.Application.Context).View as AViewGroup);
                for (var i = 0; i < native.ChildCount; i++)
                {
                    NativeView(native.GetChildAt(i), depth);
                }

                return;
            }

            switch (element)
            {
                case Label label:
                    if (!quiet && LabelText(label).Length > 0)
                    {
                        Line(depth, LabelText(label));
                    }

                    return;
                case Button button:
                    Add(depth, string.IsNullOrEmpty(button.Text) && button.ImageSource != null ? "[" + ImageName(button.ImageSource) + "]" : button.Text, "button", button.IsEnabled, () => ((IButtonController)button).SendClicked());
                    return;
                case ImageButton imageButton:
                    Add(depth, "[" + ImageName(imageButton.Source) + "]", "button", imageButton.IsEnabled, () => ((IButtonController)imageButton).SendClicked());
                    return;
                case Entry entry:
                    Field(depth, entry, "entry", entry.Text, entry.Placeholder, entry.IsPassword, Entry.TextProperty, () => ((IEntryController)entry).SendCompleted());
                    return;
                case Editor editor:
                    Field(depth, editor, "editor", editor.Text, editor.Placeholder, false, Editor.TextProperty, () => ((IEditorController)editor).SendCompleted());
                    return;
                case SearchBar search:
                    Field(depth, search, "search", search.Text, search.Placeholder, false, SearchBar.TextProperty, () => ((ISearchBarController)search).OnSearchButtonPressed());
                    return;
                case Switch toggle:
                    Add(depth, "switch: " + (toggle.IsToggled ? "on" : "off"), null, toggle.IsEnabled, () => Set(toggle, Switch.IsToggledProperty, !toggle.IsToggled));
                    return;
                case CheckBox check:
                    Add(depth, check.IsChecked ? "[x]" : "[ ]", "checkbox", check.IsEnabled, () => Set(check, CheckBox.IsCheckedProperty, !check.IsChecked));
                    return;
                case RadioButton radio:
                    Add(depth, (radio.IsChecked ? "(o) " : "( ) ") + radio.Content, null, radio.IsEnabled, () => Set(radio, RadioButton.IsCheckedProperty, true));
                    return;
                case Picker picker:
                    Picker(picker, depth);
                    return;
                case DatePicker date:
                    Add(depth, "date: " + date.Date.ToString(string.IsNullOrEmpty(date.Format) ? "d" : date.Format), null, date.IsEnabled,
                        () => new DatePickerDialog(Context, (s, e) => Set(date, DatePicker.DateProperty, e.Date), date.Date.Year, date.Date.Month - 1, date.Date.Day).Show(),
                        text => Set(date, DatePicker.DateProperty, text, "a date", typed => DateTime.Parse(typed, CultureInfo.CurrentCulture).Date));
                    return;
                case TimePicker time:
                    Add(depth, "time: " + DateTime.Today.Add(time.Time).ToString(string.IsNullOrEmpty(time.Format) ? "t" : time.Format), null, time.IsEnabled,
                        () => new TimePickerDialog(Context, (s, e) => Picked(time, new TimeSpan(e.HourOfDay, e.Minute, 0)), time.Time.Hours, time.Time.Minutes, true).Show(),
                        text => Picked(time, text));
                    return;
                case Slider slider:
                    Add(depth, "slider: " + slider.Value, null, slider.IsEnabled, null, text => Set(slider, Slider.ValueProperty, text, "a number", typed => double.Parse(typed, CultureInfo.InvariantCulture) is var value && double.IsFinite(value) ? value : throw new FormatException()));
                    return;
                case Stepper stepper:
                    Add(depth, "stepper: " + stepper.Value, null, stepper.IsEnabled, null, text => Set(stepper, Stepper.ValueProperty, text, "a number", typed => double.Parse(typed, CultureInfo.InvariantCulture) is var value && double.IsFinite(value) ? value : throw new FormatException()));
                    return;
                case Image image:
                    if (!quiet)
                    {
                        Line(depth, "[" + ImageName(image.Source) + "]");
                    }

                    return;
                case FFImageLoading.Forms.CachedImage cached:
                    if (!quiet && cached.Source != null)
                    {
                        Line(depth, "[" + ImageName(cached.Source) + "]");
                    }

                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                    {
                        Line(depth, "(busy)");
                    }

                    return;
                case ProgressBar progress:
                    Line(depth, $"[progress {progress.Progress:P0}]");
                    return;
                case WebView web:
                    Line(depth, "[web page " + ((web.Source as UrlWebViewSource)?.Url ?? (web.Source as HtmlWebViewSource)?.BaseUrl ?? "(html)") + "]");
                    return;
                case ZenreNor.Mobile.Core.XF.Presentation.Controls.CameraPreview camera:
                    // The device's camera answers the preview's photo requests (the renderer's part on a phone).
                    if (!Cameras.TryGetValue(camera, out _))
                    {
                        Cameras.Add(camera, null);
                        camera.TakePhotoEvent += (s, e) =>
                        {
                            var photo = Android.Hardware.DeviceCamera.TakePhoto();
                            Device.BeginInvokeOnMainThread(() => camera.SetPhotoResult(new ZenreNor.Mobile.Core.Models.PhotoResult(photo, 0, photo.Length > 0)));
                        };
                    }

                    Line(depth, Android.Hardware.DeviceCamera.IsPresent ? "[camera preview: sees camera.jpg]" : "[camera preview: no camera]");
                    return;
                case ZXingScannerView scanner:
                    Add(depth, "barcode scanner (type N [FORMAT:]CODE)", null, scanner.IsEnabled, null, text => scanner.Read(Barcode(text)));
                    return;
                case Xamarin.Forms.ListView list:
                    List(list, depth);
                    return;
                case TableView table:
                    Table(table, depth);
                    return;
                case ItemsView items:
                    Items(items, depth);
                    return;
                case RefreshView refresh when refresh.IsEnabled && !refresh.IsRefreshing:
                    Add(depth, "(pull to refresh)", null, true, () => refresh.IsRefreshing = true);
                    break;
            }

            Children(element, depth, quiet, grouped);
        }

        /// <summary>The children; those of a layout with several are a group, indented when inside another group.</summary>
        private void Children(Element element, int depth, bool quiet, bool grouped)
        {
            var children = ((IElementController)element).LogicalChildren.Where(child => !(child is VisualElement visual) || visual.IsVisible).ToList();
            var group = element is Layout && children.Count > 1;
            foreach (var child in children)
            {
                Walk(child, group && grouped ? depth + 1 : depth, quiet, grouped || group);
            }
        }

        private void Field(int depth, InputView field, string kind, string text, string placeholder, bool password, BindableProperty property, Action enter)
        {
            var shown = string.IsNullOrEmpty(text) ? "(" + (string.IsNullOrEmpty(placeholder) ? "empty" : placeholder) + ")" : "\"" + (password ? new string('*', text.Length) : text) + "\"";
            Add(depth, kind + ": " + shown, null, field.IsEnabled && !field.IsReadOnly, null, typed =>
            {
                // A numeric keyboard has digits, separators and a sign only: other text is refused, the field keeps its value.
                if (field.Keyboard == Keyboard.Numeric && typed.Any(c => !char.IsDigit(c) && c != ',' && c != '.' && c != '-'))
                {
                    Console.Write($"[\"{typed}\" is not a number]\n");
                    _refused = true;
                    return;
                }

                // As a finger and keyboard do: focus, text, focus leaves.
                Set(field, VisualElement.IsFocusedPropertyKey, true);
                Set(field, property, typed);
                Set(field, VisualElement.IsFocusedPropertyKey, false);
            }, enter);
        }

        private void Picker(Picker picker, int depth)
        {
            var items = picker.Items.ToArray();
            var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < items.Length ? items[picker.SelectedIndex] : "(" + picker.Title + ")";
            Add(depth, "picker" + (string.IsNullOrEmpty(picker.Title) ? string.Empty : " " + picker.Title) + ": " + selected, null, picker.IsEnabled,
                () => new AlertDialog.Builder(Context).SetTitle(picker.Title).SetItems(items, (s, e) => Set(picker, Xamarin.Forms.Picker.SelectedIndexProperty, e.Which)).SetNegativeButton("Cancel", null).Create().Show(),
                text =>
                {
                    var index = Array.FindIndex(items, item => string.Equals(item, text, StringComparison.OrdinalIgnoreCase));
                    if (index < 0)
                    {
                        Console.WriteLine("[the picker has no item \"" + text + "\"]");
                        _refused = true;
                        return;
                    }

                    Set(picker, Xamarin.Forms.Picker.SelectedIndexProperty, index);
                });
        }

        // ---- Lists

        private void List(Xamarin.Forms.ListView list, int depth)
        {
            var controller = (IListViewController)list;
            if (controller.HeaderElement is View header)
            {
                Walk(header, depth, false, false);
            }

            var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (var g = 0; g < templated.Count; g++)
                {
                    var group = templated.GetGroup(g);
                    Line(depth, "-- " + CellText(group.HeaderContent) + " --");
                    // Only the first MaxItems (50) rows of each group are listed and numbered. A
                    // list on a device scrolls to all its rows, but here later rows can be neither
                    // read nor tapped; More only counts them. For example, a group of 73 rows
                    // shows 50 rows, then "... 23 more".
                    for (var i = 0; i < Math.Min(group.Count, MaxItems); i++)
                    {
                        var (groupIndex, index, cell) = (g, i, group[i]);
                        Cell(cell, depth + 1, Equals(list.SelectedItem, cell.BindingContext), () => controller.NotifyRowTapped(groupIndex, index, cell));
                    }

                    More(group.Count, depth + 1);
                }
            }
            else
            {
                // The same cap holds for an ungrouped list: rows past the fiftieth get no line and
                // no number, unlike a scrolling list on a device.
                for (var i = 0; i < Math.Min(templated.Count, MaxItems); i++)
                {
                    var (index, cell) = (i, templated[i]);
                    Cell(cell, depth, Equals(list.SelectedItem, cell.BindingContext), () => controller.NotifyRowTapped(index, cell));
                }

                More(templated.Count, depth);
            }

            if (controller.FooterElement is View footer)
            {
                Walk(footer, depth, false, false);
            }
        }

        private void Table(TableView table, int depth)
        {
            var model = ((ITableViewController)table).Model;
            for (var s = 0; s < table.Root.Count; s++)
            {
                var section = table.Root[s];
                if (!string.IsNullOrEmpty(section.Title))
                {
                    Line(depth, "-- " + section.Title + " --");
                }

                for (var r = 0; r < section.Count; r++)
                {
                    var (sectionIndex, row) = (s, r);
                    Cell(section[r], depth + 1, false, () => model.RowSelected(sectionIndex, row));
                }
            }
        }

        private void Cell(Cell cell, int depth, bool selected, Action tap)
        {
            if (cell is EntryCell entryCell)
            {
                Add(depth, entryCell.Label + ": " + (string.IsNullOrEmpty(entryCell.Text) ? "(" + entryCell.Placeholder + ")" : "\"" + entryCell.Text + "\""), null, cell.IsEnabled, null,
                    text => Set(entryCell, EntryCell.TextProperty, text), () => ((IEntryCellController)entryCell).SendCompleted());
                return;
            }

            Add(depth, (selected ? "* " : string.Empty) + CellText(cell), null, cell.IsEnabled, tap);
            if (cell.ContextActions.Count > 0)
            {
                // A long press on a row shows its context actions, as Android's list does in its action bar.
                Held(() => cell.ContextActions.Select(item => (item.Text, item.IsEnabled, (Action)(() => ((IMenuItemController)item).Activate()))));
            }

            if (cell is ViewCell viewCell && viewCell.View != null)
            {
                Walk(viewCell.View, depth + 1, true, false);
            }
        }

        private static string CellText(Cell cell)
        {
            switch (cell)
            {
                case TextCell text:
                    return text.Text + (string.IsNullOrEmpty(text.Detail) ? string.Empty : " | " + text.Detail);
                case ViewCell view:
                    return view.View == null ? string.Empty : Texts(view.View);
                default:
                    return cell?.BindingContext?.ToString() ?? string.Empty;
            }
        }

        private void Items(ItemsView items, int depth)
        {
            if (items is StructuredItemsView structured)
            {
                Loose(structured.Header, depth, items);
            }

            var source = items.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            var cache = _itemViews.TryGetValue(items, out var previous) ? previous : new Dictionary<object, View>();
            var used = new Dictionary<object, View>();
            if (source.Count == 0)
            {
                Loose(items.EmptyView, depth);
            }
            else if (items is GroupableItemsView groupable && groupable.IsGrouped)
            {
                foreach (var group in source)
                {
                    var header = ItemView(items, group, groupable.GroupHeaderTemplate, cache, used);
                    var title = "-- " + (header != null ? Texts(header) : group?.ToString()) + " --";
                    if (header?.Effects.OfType<ZenreNor.Mobile.Core.XF.Presentation.Controls.ControlEffects.TouchEffect>().FirstOrDefault()?.ItemActionsSource is IEnumerable<ItemAction> actions)
                    {
                        // A header that carries the project's TouchEffect offers its actions on a long press, run with the header's binding context (the group).
                        Add(depth, title, null, true, null);
                        Held(() => actions.Select(action => (action.Text, action.CanExecute(action.Parameter ?? header.BindingContext), (Action)(() => action.Execute(action.Parameter ?? header.BindingContext)))));
                    }
                    else
                    {
                        Line(depth, title);
                    }

                    var members = (group as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
                    // Each group of a CollectionView lists and numbers at most MaxItems members.
                    // Later members, which a device would reach by scrolling, only appear in
                    // More's count.
                    members.Take(MaxItems).ToList().ForEach(item => Item(items, item, depth + 1, cache, used));
                    More(members.Count, depth + 1);
                }
            }
            else
            {
                // An ungrouped CollectionView is cut at MaxItems items the same way. For example,
                // 120 items give 50 rows and "... 70 more".
                source.Take(MaxItems).ToList().ForEach(item => Item(items, item, depth, cache, used));
                More(source.Count, depth);
            }

            _itemViews[items] = used;
            if (items is StructuredItemsView footed)
            {
                Loose(footed.Footer, depth, items);
            }
        }

        private void Item(ItemsView items, object item, int depth, Dictionary<object, View> cache, Dictionary<object, View> used)
        {
            if (item == null)
            {
                return;
            }

            var view = ItemView(items, item, items.ItemTemplate, cache, used);
            var text = view != null ? Texts(view) : item.ToString();
            // An item view that takes taps itself takes the row's tap, as on a device (the list selects nothing): one row, its own.
            var tapped = Tapped(view);
            if (items is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None && !tapped)
            {
                var selected = Equals(selectable.SelectedItem, item) || (selectable.SelectedItems?.Contains(item) ?? false);
                Add(depth, (selected ? "* " : string.Empty) + text, null, items.IsEnabled, () => Select(selectable, item));
                RowActions(items, item, view, null);
            }
            else if (!tapped)
            {
                Line(depth, "- " + text);
            }

            if (view != null)
            {
                var row = _building.Count;
                Walk(view, depth + 1, true, false);
                if (tapped && _numbered && _building.Count > row)
                {
                    RowActions(items, item, view, _building[row]);
                }
            }
        }

        /// <summary>Whether the view, or the content that fills it, takes taps itself.</summary>
        private static bool Tapped(View view) => view != null && (view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() || (view is ContentView content && Tapped(content.Content)));

        /// <summary>The project's CommandView that the view is, or that fills it.</summary>
        private static ZenreNor.Mobile.Core.XF.Presentation.Controls.CommandView Commands(View view) =>
            view as ZenreNor.Mobile.Core.XF.Presentation.Controls.CommandView ?? (view is ContentView content ? Commands(content.Content) : null);

        /// <summary>The row actions that the project's lists give their items (their TouchEffect's menu on a long press), else those that the item's own CommandView offers, for the item's row.</summary>
        private void RowActions(ItemsView items, object item, View view, Target row)
        {
            var own = Commands(view)?.ReadOnlyItemActionsSource;
            var actions = (items is CollectionView list ? CollectionViewAttachedProperties.GetItemActionsSource(list) : null) ?? (own?.Count > 0 ? own : null);
            if (actions != null)
            {
                Held(() => actions.Select(action => (action.Text, action.CanExecute(action.Parameter ?? item), (Action)(() => action.Execute(action.Parameter ?? item)))), row);
            }
        }

        /// <summary>The view of an item made from the template (kept while the item stays, so taps reach it).</summary>
        private static View ItemView(ItemsView items, object item, DataTemplate template, Dictionary<object, View> cache, Dictionary<object, View> used)
        {
            if (item == null)
            {
                return null;
            }

            if (!cache.TryGetValue(item, out var view))
            {
                if (template is DataTemplateSelector selector)
                {
                    template = selector.SelectTemplate(item, items);
                }

                var content = template?.CreateContent();
                view = content as View ?? (content as ViewCell)?.View;
                if (view != null)
                {
                    view.BindingContext = item;
                    view.Parent = items;
                }
            }
            else if (view != null && !ReferenceEquals(view.BindingContext, item))
            {
                // An item read again is equal to the one before (the same object id) but a new object: the view shows the new one.
                view.BindingContext = item;
            }

            used[item] = view;
            return view;
        }

        private static void Select(SelectableItemsView items, object item)
        {
            if (items.SelectionMode == SelectionMode.Single)
            {
                items.SelectedItem = item;
            }
            else if (items.SelectedItems.Contains(item))
            {
                items.SelectedItems.Remove(item);
            }
            else
            {
                items.SelectedItems.Add(item);
            }
        }

        /// <summary>A header, footer or empty view: a view, or a text.</summary>
        private void Loose(object content, int depth, ItemsView items = null)
        {
            if (content is View view)
            {
                // A header or footer is a child of its collection, as Android's adapter makes it, so it binds to the collection's context.
                if (items != null && view.Parent == null)
                {
                    view.Parent = items;
                }

                Walk(view, depth, false, false);
            }
            else if (content != null)
            {
                Line(depth, content.ToString());
            }
        }

        private void More(int count, int depth)
        {
            if (count > MaxItems)
            {
                Line(depth, $"... {count - MaxItems} more");
            }
        }

        // ---- Android views (dialogs, sheets)

        private void NativeView(AView view, int depth)
        {
            if (view.Visibility != Android.Views.ViewStates.Visible)
            {
                return;
            }

            switch (view)
            {
                case IVisualElementRenderer renderer when renderer.Element is Page page:
                    Page(page, depth, false);
                    return;
                case IVisualElementRenderer renderer when renderer.Element != null:
                    Walk(renderer.Element, depth, false, false);
                    return;
                case EditText edit:
                    Add(depth, "field: " + (edit.Text.Length == 0 ? "(empty)" : "\"" + edit.Text + "\""), null, edit.Enabled, null, text => edit.Text = text);
                    return;
                case Android.Widget.Button button:
                    // A dialog button without text is not shown (AlertDialog hides it).
                    if (button.Text.Length > 0)
                    {
                        Add(depth, button.Text, "button", button.Enabled, () => button.PerformClick());
                    }

                    return;
                case TextView text when view.Clickable:
                    Add(depth, text.Text, null, text.Enabled, () => text.PerformClick());
                    return;
                case TextView text:
                    if (text.Text.Length > 0)
                    {
                        Line(depth, text.Text);
                    }

                    return;
                case AViewGroup group:
                    for (var i = 0; i < group.ChildCount; i++)
                    {
                        NativeView(group.GetChildAt(i), depth);
                    }

                    return;
                default:
                    if (view.Clickable)
                    {
                        Add(depth, "(" + view.GetType().Name + ")", null, view.Enabled, () => view.PerformClick());
                    }

                    // A view that draws itself shows the images that it draws.
                    var canvas = new Android.Graphics.Canvas();
                    view.Draw(canvas);
                    canvas.Bitmaps.ForEach(bitmap => Line(depth, $"[image {bitmap.Width}x{bitmap.Height}]"));

                    return;
            }
        }

        // ---- Helpers

        private void Line(int depth, string text)
        {
            foreach (var line in (text ?? string.Empty).Replace("\r", string.Empty).Split('\n'))
            {
                _text.Append(' ', depth * 2).AppendLine(line);
            }
        }

        private void Add(int depth, string text, string kind, bool enabled, Action tap, Action<string> type = null, Action enter = null)
        {
            Line(depth, Number(new Target { Text = text, Enabled = enabled, Tap = tap, Type = type, Enter = enter }) + text
                + (kind != null ? " (" + kind + ")" : string.Empty) + (enabled ? string.Empty : " (disabled)"));
        }

        /// <summary>What a long press on the element numbered last (or the row given) does: a menu of the actions (text, enabled, what a tap on it does).</summary>
        private void Held(Func<IEnumerable<(string Text, bool Enabled, Action Run)>> actions, Target row = null)
        {
            var target = _numbered ? row ?? _building.LastOrDefault() : null;
            if (target == null)
            {
                return;
            }

            target.Hold = () =>
            {
                // Built on each long press, so that each action's enabled state is that of the moment.
                var list = actions().ToList();
                var menu = new PopupMenu(Context, null);
                list.ForEach(action => menu.Menu.Add(action.Text).SetEnabled(action.Enabled));
                menu.MenuItemClick += (s, e) => list.First(action => action.Text == e.Item.TitleFormatted?.ToString()).Run();
                menu.Show();
            };
        }

        private string Inline(string text, bool enabled, Action tap) => Number(new Target { Text = text.TrimEnd('*'), Enabled = enabled, Tap = tap }) + text + (enabled ? string.Empty : " (disabled)");

        private string Number(Target target)
        {
            if (!_numbered)
            {
                return string.Empty;
            }

            target.Text = target.Text?.TrimStart('*', ' ');
            _building.Add(target);
            return "[" + _building.Count + "] ";
        }

        private static void Set(BindableObject element, BindableProperty property, object value) => ((IElementController)element).SetValueFromRenderer(property, value);

        /// <summary>Sets the typed text's value; a text that is not one (e.g. 31-02-2027 for a date) is refused, and the field keeps its value.</summary>
        private void Set(BindableObject element, BindableProperty property, string text, string kind, Func<string, object> parse)
        {
            object value;
            try
            {
                value = parse(text);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                Console.Write($"[\"{text}\" is not {kind}]\n");
                _refused = true;
                return;
            }

            Set(element, property, value);
        }

        /// <summary>A time picked (a text typed, or the dialog's time) as Android's time picker renderer sets it: focused while its dialog is open, the focus leaves once the time is set.</summary>
        private void Picked(TimePicker time, object value)
        {
            Set(time, VisualElement.IsFocusedPropertyKey, true);
            if (value is string text)
                Set(time, TimePicker.TimeProperty, text, "a time", typed => TimeSpan.Parse(typed, CultureInfo.InvariantCulture) is var parsed && parsed >= TimeSpan.Zero && parsed.TotalHours < 24 ? parsed : throw new OverflowException());
            else
                Set(time, TimePicker.TimeProperty, value);
            Set(time, VisualElement.IsFocusedPropertyKey, false);
        }

        private static void Set(BindableObject element, BindablePropertyKey property, object value) => ((IElementController)element).SetValueFromRenderer(property, value);

        private static string LabelText(Label label) =>
            (label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(span => span.Text)) : label.Text ?? string.Empty).Trim();

        /// <summary>The texts of the labels inside a view, joined.</summary>
        private static string Texts(Element element)
        {
            var texts = new List<string>();
            void Collect(Element current)
            {
                if (current is VisualElement visual && !visual.IsVisible)
                {
                    return;
                }

                if (current is Label label)
                {
                    texts.Add(LabelText(label).Replace('\n', ' '));
                }
                else if (!(current is Xamarin.Forms.ListView || current is ItemsView))
                {
                    ((IElementController)current).LogicalChildren.ToList().ForEach(Collect);
                }
            }

            Collect(element);
            var joined = string.Join(" | ", texts.Where(text => text.Length > 0));
            return joined.Length > 150 ? joined.Substring(0, 147) + "..." : joined;
        }

        private static string ImageName(ImageSource source) => (source as FileImageSource)?.File ?? (source as UriImageSource)?.Uri?.ToString() ?? (source as FontImageSource)?.Glyph ?? "image";

        /// <summary>A scanned barcode: "FORMAT:CODE" with a ZXing format name, else CODE as CODE_128.</summary>
        private static ZXing.Result Barcode(string text)
        {
            var colon = text.IndexOf(':');
            // A format's name only: Enum.TryParse also takes a number ("12:ABC" is CODE_128 "12:ABC", not format 12).
            if (colon > 0 && Enum.GetNames(typeof(ZXing.BarcodeFormat)).Contains(text.Substring(0, colon), StringComparer.OrdinalIgnoreCase)
                && Enum.TryParse<ZXing.BarcodeFormat>(text.Substring(0, colon), true, out var format))
            {
                // Unlike a result that ZXing decodes from the camera, this one has no raw bytes
                // and no result points. Only the text and the named format are filled in.
                return new ZXing.Result(text.Substring(colon + 1), null, null, format);
            }

            // A code typed without a known format name is reported as CODE_128 whatever it is. A
            // real scan reports the format it actually decoded.
            return new ZXing.Result(text, null, null, ZXing.BarcodeFormat.CODE_128);
        }

        /// <summary>
        /// A numbered element: its text and what a tap, typing and the enter key do to it (null: nothing).
        /// </summary>
        private sealed class Target
        {
            public string Text;
            public bool Enabled;
            public Action Tap;
            public Action<string> Type;
            public Action Enter;
            public Action Hold;
        }
    }
}
