/*
 * Connects a field presenter to an event-to-command behavior whose wiring waits for the
 * presenter's content. On a Content change with no event name set yet, the base behavior attaches
 * to that content and an event name is chosen from its control type. A PickerView instead receives
 * the command directly when Command changes.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Behaviors;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;

using System.ComponentModel;

using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.Behaviors
{
    public class FieldPresenterValueChangedBehavior : EventToCommandBehavior
    {
        FieldPresenter FieldPresenter { get; set; }

        /// <summary>
        /// The base attach is not called here; it is deferred until Content changes.
        /// </summary>
        protected override void OnAttachedTo(Element element)
        {
            FieldPresenter = (FieldPresenter)element;
            FieldPresenter.PropertyChanged += OnFieldPresenterPropertyChanged;
            PropertyChanged += FieldPresenterValueChangedBehavior_PropertyChanged;
        }

        void FieldPresenterValueChangedBehavior_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Command)
                && FieldPresenter.Content is PickerView pickerView)
            {
                pickerView.SelectionChangedCommand = Command;
            }
        }

        protected override void OnDetachingFrom(Element element)
        {
            PropertyChanged -= FieldPresenterValueChangedBehavior_PropertyChanged;
            var presenter = (FieldPresenter)element;
            presenter.PropertyChanged -= OnFieldPresenterPropertyChanged;
            // The base detaches from the presenter's current Content, not from the presenter
            // itself.
            base.OnDetachingFrom(presenter.Content);
        }

        void OnFieldPresenterPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The empty-EventName check limits base attaching to once, unless the content maps to
            // an empty name, in which case a later Content change attaches again.
            if (e.PropertyName == nameof(FieldPresenter.Content)
                && string.IsNullOrEmpty(EventName))
            {
                var fieldPresenter = (FieldPresenter)sender;

                base.OnAttachedTo(fieldPresenter.Content);

                EventName = DetermineEventName(fieldPresenter);
            }
        }

        string DetermineEventName(FieldPresenter fieldPresenter)
        {
            var content = fieldPresenter.Content;

            if (content is DateTimeView or DateView or TimeView)
            {
                return nameof(DateTimeView.ObjectChanged);
            }

            if (content is Xamarin.Forms.Entry or Xamarin.Forms.Editor)
            {
                return nameof(Xamarin.Forms.Entry.Unfocused);
            }

            if (content is Xamarin.Forms.Switch)
            {
                return nameof(Xamarin.Forms.Switch.Toggled);
            }

            // Any other content type, PickerView included, yields an empty name.
            return string.Empty;
        }
    }
}
