/*
 * Makes a Forms date picker clearable. A clear icon sits at the end of the text field while a date
 * is set, and tapping it sets the EmptyDatePicker's Date to null. The dialog opened on click has a
 * neutral button that does the same. OnElementChanged attaches the handlers and Dispose removes
 * them. Each click builds a new DatePickerDialog from the element's current date.
 */
using Android.App;
using Android.Content;
using Android.Text;
using Android.Views;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    internal class EmptyDatePickerRenderer : DatePickerRenderer
    {
        private EmptyDatePicker _datePicker;
        private DatePickerDialog _dialog;

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        public EmptyDatePickerRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);
            _datePicker = (EmptyDatePicker)Element;

            if (Control != null)
            {
                // Removing the handler before adding it keeps a single handler if OnElementChanged
                // runs again on the same control.
                Control.TextChanged -= EditText_TextChanged;
                Control.TextChanged += EditText_TextChanged;

                // Any text other than the placeholder means a date is shown, so the clear icon is
                // added.
                if (Control.Text != _datePicker.PlaceHolder)
                {
                    Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.abc_ic_clear_material, 0);
                }
                Control.Click -= OnPickerClick;
                Control.Click += OnPickerClick;
            }
        }

        public override bool OnInterceptTouchEvent(MotionEvent e)
        {
            // Only the finger-up part of a touch is checked.
            if (Control != null && e.Action == MotionEventActions.Up)
            {
                if (_datePicker.Date != null)
                {
                    Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.abc_ic_clear_material, 0);
                }
                // Index 2 of the compound drawables is the right-hand one; it is null when no
                // clear icon is set.
                var drawableRight = Control.GetCompoundDrawables()[2];
                if (drawableRight != null)
                {
                    // True is the distance to the edge of the border is smaller than the width of the drawable
                    if (e.GetX() >= Control.Right - drawableRight.Bounds.Width())
                    {
                        // Returning true takes the touch away from the control, so a tap on the
                        // icon clears the date instead of opening the dialog.
                        _datePicker.Date = null;
                        return true;
                    }
                }
            }
            return base.OnInterceptTouchEvent(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Control != null)
            {
                if (Control != null)
                {
                    Control.Click -= OnPickerClick;
                    Control.TextChanged -= EditText_TextChanged;
                }
            }
            base.Dispose(disposing);
        }

        private void OnPickerClick(object sender, EventArgs e)
        {
            ShowDatePicker();
        }

        private void ShowDatePicker()
        {
            CreateDatePickerDialog();
            _dialog.Show();
        }

        private void CreateDatePickerDialog()
        {
            // Android months are 0-based and Forms months are 1-based, hence Month - 1; March (3)
            // opens as 2. Picking a date stores it, removes focus from the Forms element and the
            // native field, and releases the dialog.
            _dialog = new DatePickerDialog(Context, (o, e) =>
                {
                    _datePicker.Date = e.Date;
                    ((IElementController)_datePicker).SetValueFromRenderer(VisualElement.IsFocusedProperty, false);
                    Control.ClearFocus();
                    _dialog = null;
                }, Element.Date.Year, Element.Date.Month - 1, Element.Date.Day);
            // The neutral button clears the date instead of choosing one; its label comes from the
            // resource service.
            _dialog.SetButton3(ResourceService.GetResource("Commands", "ClearCommand"), (sender, e) =>
            {
                _datePicker.Date = null;
            });
        }

        /// <summary>
        /// Keeps the clear icon in step with Date after every text change: the icon is shown while
        /// a date is set and removed when Date is null.
        /// </summary>
        private void EditText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (_datePicker.Date != null)
            {
                Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.abc_ic_clear_material, 0);
            }
            else
            {
                Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, 0, 0);
            }
        }
    }
}
