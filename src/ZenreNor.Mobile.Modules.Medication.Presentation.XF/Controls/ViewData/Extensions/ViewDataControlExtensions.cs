/*
 * Wires a view built for a view-data element so that user edits run a command with the element as
 * its parameter. The control's type decides which change event is used: PickerView takes the
 * command directly, and the other supported controls get an EventToCommandBehavior listening to
 * the matching event.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Behaviors;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Medication.Models.View;
using System.Windows.Input;
using Xamarin.Forms;
using Element = ZenreNor.Mobile.Modules.Medication.Models.View.Element;
using Editor = ZenreNor.Mobile.Core.XF.Presentation.Controls.Editor;
using Entry = ZenreNor.Mobile.Core.XF.Presentation.Controls.Entry;
using Switch = ZenreNor.Mobile.Core.XF.Presentation.Controls.Switch;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.ViewData.Extensions
{
    public static class ViewDataControlExtensions
    {
        public static View AddOnChangeEvent(this View view, ICommand command, Element element)
        {
            // Read-only elements and a missing command get no wiring, and the view is returned
            // unchanged.
            if (element.ReadOnly || command == null)
            {
                return view;
            }

            EventToCommandBehavior behavior = new EventToCommandBehavior
            {
                Command = command,
                CommandParameter = element
            };

            switch (view)
            {
                case DateTimePicker _:
                    behavior.EventName = nameof(DateTimePicker.DateTimeSelected);
                    break;
                // PickerView has its own selection command properties, so they are set directly
                // and the behavior is not attached.
                case PickerView pickerView:
                    pickerView.SelectionChangedCommand = command;
                    pickerView.SelectionChangedCommandParameter = element;

                    return view;
                case Switch _:
                    behavior.EventName = nameof(Switch.Toggled);
                    break;
                case Entry entry:
                    // NumericEntry is matched here because it is an Entry. It reports ValueChanged
                    // rather than TextChanged.
                    behavior.EventName = entry is NumericEntry ? nameof(NumericEntry.ValueChanged) : nameof(Entry.TextChanged);
                    break;
                case Editor _:
                    behavior.EventName = nameof(Editor.TextChanged);
                    break;
                // Any other control type gets no change handling, and the prepared behavior is
                // dropped.
                default:
                    return view;
            }

            view.Behaviors.Add(behavior);

            return view;
        }
    }
}
