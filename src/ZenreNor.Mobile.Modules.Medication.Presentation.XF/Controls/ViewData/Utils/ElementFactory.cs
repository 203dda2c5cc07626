/*
 * Maps view-data elements to Xamarin.Forms input or display controls. CreateElement picks a
 * creation method from the element's TypeCode and, for Edit, from the runtime type of its Value.
 * It then passes the view to AddOnChangeEvent so that edits run the supplied command. Each control
 * uses the element as its BindingContext and binds to the element's properties, so later changes
 * flow between the two through those bindings.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;
using ZenreNor.Mobile.Modules.Medication.Models.View;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.ViewData.Extensions;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Element = ZenreNor.Mobile.Modules.Medication.Models.View.Element;
using Editor = ZenreNor.Mobile.Core.XF.Presentation.Controls.Editor;
using Entry = ZenreNor.Mobile.Core.XF.Presentation.Controls.Entry;
using Label = ZenreNor.Mobile.Core.XF.Presentation.Controls.Label;
using Switch = ZenreNor.Mobile.Core.XF.Presentation.Controls.Switch;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.ViewData.Utils
{
    public static class ElementFactory
    {
        /// <summary>
        /// Returns null for an unknown TypeCode, before any change wiring. isHeader affects only
        /// Text and Name labels.
        /// </summary>
        public static View CreateElement(this Element element, ICommand viewFieldChangedCommand, bool isHeader = false)
        {
            View view;

            switch (element.TypeCode)
            {
                case "Lookup":
                    view = CreatePicker(element);
                    break;
                case "NumericEdit":
                    view = CreateNumericEntry(element);
                    break;
                // The guarded Edit cases are tried in order. For example, a Value of 3.5 gives a
                // numeric entry, true gives a switch, and a DateTime gives a date picker. Any
                // other value, including null or a string, falls through to the memo field below.
                case "Edit" when element.Value is DateTime:
                    view = CreateDateTimePicker(element);
                    break;
                case "Edit" when element.Value is double or int:
                    view = CreateNumericEntry(element);
                    break;
                case "Edit" when element.Value is bool:
                    view = CreateSwitch(element);
                    break;
                case "Text":
                    view = CreateTextLabel(element, isHeader);
                    break;
                case "Name":
                    view = CreateNameLabel(element, isHeader);
                    break;
                case "Edit":
                    view = CreateMemoField(element);
                    break;
                default:
                    return null;
            }

            // ReadOnly is checked only at creation, so an element that becomes editable later
            // never gets a change command.
            view.AddOnChangeEvent(viewFieldChangedCommand, element);

            return view;
        }

        #region Creation methods

        /// <summary>
        /// The picker shows each lookup item's Description and reads and writes the selection
        /// through LookupValue.
        /// </summary>
        private static PickerView CreatePicker(Element element)
        {
            PickerView pickerView = new PickerView
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BindingContext = element
            };

            pickerView.SetBinding(PickerView.IsReadOnlyProperty, nameof(Element.ReadOnly), BindingMode.TwoWay);
            pickerView.SetBinding(PickerView.SelectedItemProperty, nameof(Element.LookupValue), BindingMode.TwoWay);
            pickerView.SetBinding(PickerView.ItemsSourceProperty, nameof(Element.LookupCollection), BindingMode.TwoWay);
            pickerView.BindingPath = "Description";

            return pickerView;
        }

        private static DateTimePicker CreateDateTimePicker(Element element)
        {
            // IsEnabled is set from ReadOnly at once, then the negating binding keeps it in step,
            // so a read-only element gives a disabled picker.
            DateTimePicker picker = new DateTimePicker { BindingContext = element, VerticalOptions = LayoutOptions.Center, IsEnabled = !element.ReadOnly };

            picker.SetBinding(VisualElement.IsEnabledProperty, nameof(Element.ReadOnly), BindingMode.OneWay, new BooleanNegationConverter());
            picker.SetBinding(DateTimePicker.DateTimeProperty, nameof(Element.Value), BindingMode.TwoWay);

            return picker;
        }

        public static Entry CreateEntry(Element element)
        {
            Entry entry = new Entry
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BindingContext = element,
                IsReadOnly = element.ReadOnly,
                HasFocusOnStart = element.FocusOnStart
            };

            entry.SetBinding(Entry.IsReadOnlyProperty, nameof(Element.ReadOnly), BindingMode.OneWay);
            entry.SetBinding(Entry.TextProperty, nameof(Element.Value), BindingMode.TwoWay);
            // IsFocused flows only from the entry to the element, so the element learns when the
            // entry gains focus but cannot move focus through this binding. Focus at start comes
            // from FocusOnStart.
            entry.SetBinding(Entry.IsFocusedProperty, nameof(Element.IsFocused), BindingMode.OneWayToSource);

            return entry;
        }

        /// <summary>
        /// CreateElement uses this for NumericEdit and for Edit elements whose Value is a double or
        /// an int.
        /// </summary>
        public static NumericEntry CreateNumericEntry(Element element)
        {
            NumericEntry entry = new NumericEntry
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BindingContext = element,
                IsReadOnly = element.ReadOnly,
                HasFocusOnStart = element.FocusOnStart
            };

            entry.SetBinding(Entry.IsReadOnlyProperty, nameof(Element.ReadOnly), BindingMode.OneWay);
            entry.SetBinding(NumericEntry.ValueProperty, nameof(Element.Value), BindingMode.TwoWay);
            entry.SetBinding(Entry.IsFocusedProperty, nameof(Element.IsFocused), BindingMode.OneWayToSource);
            // Decimals flows one way, from the element to the entry.
            entry.SetBinding(NumericEntry.NumberOfDecimalsProperty, nameof(Element.Decimals), BindingMode.OneWay);

            return entry;
        }

        public static Switch CreateSwitch(Element element)
        {
            // The switch is disabled rather than made read-only, through the negated ReadOnly
            // binding. IsToggled binds two-way to Value, which CreateElement gives a bool.
            Switch checkBox = new Switch { BindingContext = element, VerticalOptions = LayoutOptions.Center };

            checkBox.SetBinding(VisualElement.IsEnabledProperty, nameof(Element.ReadOnly), BindingMode.OneWay, new BooleanNegationConverter());
            checkBox.SetBinding(Switch.IsToggledProperty, nameof(Element.Value), BindingMode.TwoWay);

            return checkBox;
        }

        public static Label CreateNameLabel(Element element, bool isHeader)
        {
            Label label = new Label { BindingContext = element, VerticalOptions = LayoutOptions.Center, LineBreakMode = LineBreakMode.WordWrap };

            // A non-empty Content wins over FieldDisplayName. The choice is made once, so Content
            // filled in later does not change the binding.
            if (!String.IsNullOrEmpty(element.Content))
            {
                label.SetBinding(Label.TextProperty, nameof(Element.Content), BindingMode.OneWay);
            }
            else
            {
                label.SetBinding(Label.TextProperty, nameof(Element.FieldDisplayName), BindingMode.OneWay);
            }

            // Header labels do not wrap and take HeaderSubLabelStyle from the application
            // resources. The indexer throws if that key is missing.
            if (isHeader)
            {
                label.LineBreakMode = LineBreakMode.NoWrap;
                label.Style = (Style)Application.Current.Resources["HeaderSubLabelStyle"];
            }

            return label;
        }

        public static Label CreateTextLabel(Element element, bool isHeader)
        {
            Label label = new Label { BindingContext = element, VerticalOptions = LayoutOptions.Center, LineBreakMode = LineBreakMode.WordWrap };

            if (isHeader)
            {
                label.LineBreakMode = LineBreakMode.NoWrap;
                label.Style = (Style)Application.Current.Resources["HeaderSubLabelStyle"];
            }

            // Binds one-way to FieldDisplayValue rather than to Value, so this label never writes
            // back to the element.
            label.SetBinding(Label.TextProperty, nameof(Element.FieldDisplayValue), BindingMode.OneWay);
            return label;
        }

        public static View CreateMemoField(Element element)
        {
            // A read-only memo is shown as a plain label instead of an editor. The user cannot
            // edit the label, so nothing is written back through its binding.
            if (element.ReadOnly)
            {
                Label label = new Label { BindingContext = element, VerticalOptions = LayoutOptions.Center };
                label.SetBinding(Label.TextProperty, nameof(Element.Value), BindingMode.TwoWay);
                return label;
            }

            // The editor grows as its text changes. IsReadOnly is always false here because
            // read-only elements returned above.
            Editor editor = new Editor { BindingContext = element, VerticalOptions = LayoutOptions.Center, IsReadOnly = element.ReadOnly, AutoSize = EditorAutoSizeOption.TextChanges };

            editor.SetBinding(Editor.TextProperty, nameof(Element.Value), BindingMode.TwoWay);
            return editor;
        }

        #endregion
    }
}
