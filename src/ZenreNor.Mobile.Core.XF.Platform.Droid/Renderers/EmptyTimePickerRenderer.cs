/*
 * Lets a time picker hold no time, with NullableTime driving the field. Tapping the field opens a
 * 24-hour TimePickerDialog whose callback sets NullableTime, and the dialog's neutral button
 * clears it back to the placeholder. While a time is set, a clear icon sits at the end of the
 * field. The touch listener clears the time when an Up touch lands on that icon and otherwise lets
 * the tap reach the click handler. TextChanged keeps the icon in step with NullableTime.
 */
using Android.Content;
using Android.Views;
using Android.Graphics.Drawables;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms.Platform.Android;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    class EmptyTimePickerRenderer : TimePickerRenderer
    {
        /// <summary>
        /// Resolved through the service locator on every access.
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
        private Presentation.Controls.EmptyTimePicker _timePicker;
        private Android.App.TimePickerDialog _dialog;

        public EmptyTimePickerRenderer(Context context)
            : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.TimePicker> e)
        {
            base.OnElementChanged(e);
            // Throws if the element is not an EmptyTimePicker.
            _timePicker = (Presentation.Controls.EmptyTimePicker)Element;

            if (Control != null)
            {
                Control.SetSingleLine(true);
                // Removing first keeps a single subscription when the element changes on the same
                // control.
                Control.TextChanged -= EditText_TextChanged;
                Control.TextChanged += EditText_TextChanged;
                // The clear icon sits at the end (index 2 of the compound drawables) while a time
                // is set; the touch listener relies on that slot.
                if (_timePicker.NullableTime.HasValue)
                    Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.abc_ic_clear_material, 0);
                // A new listener is bound to the current picker on every element change.
                Control.SetOnTouchListener(new OnDrawableTouchListener(_timePicker));
                Control.Click -= OnPickerClick;
                Control.Click += OnPickerClick;

                Control.TextAlignment = TextAlignment.Center;
            }
        }

        /// <summary>
        /// Detaches the click, text and touch handlers before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Control != null)
                {
                    Control.Click -= OnPickerClick;
                    Control.TextChanged -= EditText_TextChanged;
                    Control.SetOnTouchListener(null);
                }
            }

            base.Dispose(disposing);
        }
        private void OnPickerClick(object sender, System.EventArgs e)
        {
            ShowTimePicker();
        }

        private void ShowTimePicker()
        {
            CreateTimePickerDialog();

            _dialog.Show();
        }

        private void CreateTimePickerDialog()
        {
            // The dialog opens at Element.Time, not NullableTime, and the final true selects a
            // 24-hour view.
            _dialog = new Android.App.TimePickerDialog(Context, 
                                                       (o, e) =>
                                                       {
                                                           _timePicker.NullableTime = new System.TimeSpan(e.HourOfDay, e.Minute, 0);
                                                           ((Xamarin.Forms.IElementController)_timePicker).SetValueFromRenderer(Xamarin.Forms.VisualElement.IsFocusedProperty, false);
                                                           Control.ClearFocus();
                                                           _dialog = null;
                                                       },
                                                       Element.Time.Hours,
                                                       Element.Time.Minutes,
                                                       true);
            // SetButton3 adds the neutral button; its label is the ClearCommand resource from the
            // Commands group.
            _dialog.SetButton3(ResourceService.GetResource("Commands", "ClearCommand"),
                               (sender, e) =>
                               {
                                   _timePicker.NullableTime = null;
                                   // Writing the placeholder as the native text also fires
                                   // TextChanged, which removes the icon because NullableTime is
                                   // now null.
                                   Control.Text = _timePicker.PlaceHolder;
                               });
        }

        private void EditText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (_timePicker.NullableTime.HasValue)
                Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.abc_ic_clear_material, 0);
            else
                Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, 0, 0);
        }

        class OnDrawableTouchListener : Java.Lang.Object, View.IOnTouchListener
        {
            readonly Presentation.Controls.EmptyTimePicker _picker;

            public OnDrawableTouchListener(Presentation.Controls.EmptyTimePicker picker)
            {
                _picker = picker;
            }

            public bool OnTouch(View view, MotionEvent e)
            {
                if (view is Android.Widget.EditText editText && e.Action == MotionEventActions.Up)
                {
                    // The icon is put back before the hit test while a time is set, so index 2 is
                    // null only for an empty field.
                    if (_picker.NullableTime.HasValue)
                        editText.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.abc_ic_clear_material, 0);

                    if (editText.GetCompoundDrawables()[2] != null)
                    {
                        // The touch hits the icon when its X is at least Right minus the icon
                        // width; for example, with Right 300 and a 48 px icon, X from 252 upward
                        // clears the time.
                        if (e.GetX() >= (editText.Right - editText.GetCompoundDrawables()[2].Bounds.Width()))
                        {
                            _picker.NullableTime = null;
                            editText.Text = _picker.PlaceHolder;
                            // Consuming the touch keeps the click handler from opening the dialog.
                            return true;
                        }
                    }
                }

                // Unhandled touches fall through to normal handling, so a tap elsewhere raises
                // Click.
                return false;
            }
        }
    }
}
