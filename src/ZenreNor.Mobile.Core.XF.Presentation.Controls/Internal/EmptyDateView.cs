using System;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using Xamarin.Forms;
using Command = ZenreNor.Mobile.Core.Commands.Command;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    /// <summary>
    /// View for a nullable <see cref="DateTime"/> with a special appearance for the empty value.
    /// </summary>
    public sealed class EmptyDateView : TemplatedGrid
    {
        #region Date
        /// <summary>
        /// The <see cref="BindableProperty"/> for <see cref="Date"/>.
        /// </summary>
        public static readonly BindableProperty DateProperty = BindableProperty.Create( nameof( Date ),
                                                                                        typeof(DateTime?),
                                                                                        typeof(EmptyDateView), null,
                                                                                        BindingMode.OneWay, null,
                                                                                        ( b, o, n ) =>
                                                                                            ( (EmptyDateView)b ).OnDateChanged( (DateTime?)o, (DateTime?)n ),
                                                                                        null,
                                                                                        ( b, v ) =>
                                                                                            ( (EmptyDateView)b ).CoerceDate( (DateTime?)v ) );

        /// <summary>
        /// The selected date, or <c>null</c> when no date is selected.
        /// </summary>
        public DateTime? Date
        {
            get { return (DateTime?)GetValue( DateProperty ); }
            set { SetValue( DateProperty, value ); }
        }

        /// <summary>
        /// Validates that the new date is within the minimum and maximum date.
        /// </summary>
        /// <param name="date">The date to validate</param>
        /// <returns>The validated date</returns>
        private object CoerceDate( DateTime? date )
        {
            // Maximum is checked before minimum, so if the limits are crossed, a late date ends at
            // MaximumDate and an early one at MinimumDate. Example: with the default limits,
            // 1899-12-30 is stored as 1900-01-01. Changing a limit later does not re-clamp an
            // existing Date.
            if( date.HasValue && date.Value > MaximumDate )
            {
                return MaximumDate;
            }

            if( date.HasValue && date.Value < MinimumDate )
            {
                return MinimumDate;
            }

            // Null is the empty state and is passed through unchanged.
            return date;
        }

        private void OnDateChanged( DateTime? oldDate, DateTime? newDate )
        {
            // Unlike DateView, only the selection follows the date. The view stays enabled while
            // empty so that a date can still be picked.
            IsSelected = newDate.HasValue;
            UpdateSubtitle();
            // Listeners are notified first. The commands are then refreshed, because the default
            // ones can run only while a date is present.
            OnObjectChanged( this, new ObjectChangedEventArgs<Object>( oldDate, newDate ) );
            (NextDayCommand as Command)?.InvalidateCanExecute();
            (PreviousDayCommand as Command)?.InvalidateCanExecute();
        }
        #endregion Date

        #region MinimumDate
        /// <summary>
        /// The <see cref="BindableProperty"/> for <see cref="MinimumDate"/>.
        /// </summary>
        public static readonly BindableProperty MinimumDateProperty = BindableProperty.Create( nameof( MinimumDate ),
                                                                                               typeof(DateTime),
                                                                                               typeof(EmptyDateView),
                                                                                               new DateTime( 1900, 1,
                                                                                                             1 ) );

        /// <summary>
        /// The minimum selectable date.
        /// </summary>
        public DateTime MinimumDate
        {
            get { return (DateTime)GetValue( MinimumDateProperty ); }
            set { SetValue( MinimumDateProperty, value ); }
        }
        #endregion MinimumDate

        #region MaximumDate
        /// <summary>
        /// The <see cref="BindableProperty"/> for <see cref="MaximumDate"/>.
        /// </summary>
        public static readonly BindableProperty MaximumDateProperty = BindableProperty.Create( nameof( MaximumDate ),
                                                                                               typeof(DateTime),
                                                                                               typeof(EmptyDateView),
                                                                                               new DateTime( 2100, 12,
                                                                                                             31 ) );

        /// <summary>
        /// The maximum selectable date.
        /// </summary>
        public DateTime MaximumDate
        {
            get { return (DateTime)GetValue( MaximumDateProperty ); }
            set { SetValue( MaximumDateProperty, value ); }
        }
        #endregion MaximumDate

        #region NextDayCommand
        /// <summary>
        /// The <see cref="BindableProperty"/> for <see cref="NextDayCommand"/>.
        /// </summary>
        public static readonly BindableProperty NextDayCommandProperty = BindableProperty.Create( nameof( NextDayCommand ),
                                                                                                  typeof(ICommand),
                                                                                                  typeof(EmptyDateView),
                                                                                                  null,
                                                                                                  BindingMode.OneWay, null,
                                                                                                  null, null,
                                                                                                  ( b, v ) =>
                                                                                                      ( (EmptyDateView)b ).CoerceNextDayCommand( v ),
                                                                                                  b =>
                                                                                                      ( (EmptyDateView)b ).CreateDefaultNextDayCommand() );

        /// <summary>
        /// Gets or sets the command that should be executed when the user views the next day. By default the date will be
        /// incremented by 1 day.
        /// </summary>
        public ICommand NextDayCommand
        {
            get { return (ICommand)GetValue( NextDayCommandProperty ); }
            set { SetValue( NextDayCommandProperty, value ); }
        }

        /// <summary>
        /// Coerces the value to a default command if no value was set.
        /// </summary>
        /// <param name="value">The value to coerce</param>
        /// <returns>The coerced value</returns>
        private object CoerceNextDayCommand( object value )
        {
            // Assigning null gives a fresh default command instead of leaving the property empty.
            return value ?? CreateDefaultNextDayCommand();
        }

        /// <summary>
        /// Creates the default command for viewing the next day.
        /// </summary>
        /// <returns>The default view command</returns>
        private object CreateDefaultNextDayCommand()
        {
            // The stepped date goes through CoerceDate and cannot pass MaximumDate. The command is
            // unavailable while no date is selected, but not at the limits.
            return new Command( obj => Date = Date.Value.AddDays( 1 ), obj => Date.HasValue );
        }
        #endregion NextDayCommand

        #region PreviousDayCommand
        /// <summary>
        /// The <see cref="BindableProperty"/> for <see cref="PreviousDayCommand"/>.
        /// </summary>
        public static readonly BindableProperty PreviousDayCommandProperty = BindableProperty.Create( nameof( PreviousDayCommand ),
                                                                                                      typeof(ICommand),
                                                                                                      typeof(EmptyDateView),
                                                                                                      null,
                                                                                                      BindingMode.OneWay, null,
                                                                                                      null, null,
                                                                                                      ( b, v ) =>
                                                                                                          ( (EmptyDateView)b ).CoercePreviousDayCommand( v ),
                                                                                                      b =>
                                                                                                          ( (EmptyDateView)b ).CreateDefaultPreviousDayCommand() );

        /// <summary>
        /// Gets or sets the command that should be executed when the user views the previous day. By default the date will be
        /// decremented by 1 day.
        /// </summary>
        public ICommand PreviousDayCommand
        {
            get { return (ICommand)GetValue( PreviousDayCommandProperty ); }
            set { SetValue( PreviousDayCommandProperty, value ); }
        }

        /// <summary>
        /// Coerces the value to a default command if no value was set.
        /// </summary>
        /// <param name="value">The value to coerce</param>
        /// <returns>The coerced value</returns>
        private object CoercePreviousDayCommand( object value )
        {
            return value ?? CreateDefaultPreviousDayCommand();
        }

        /// <summary>
        /// Creates the default command for viewing the previous day.
        /// </summary>
        /// <returns>The default view command</returns>
        private object CreateDefaultPreviousDayCommand()
        {
            // Mirrors the next-day command. The result is clamped at MinimumDate, so 1900-01-01
            // minus one day stays 1900-01-01 with the default limits.
            return new Command( obj => Date = Date.Value.AddDays( -1 ), obj => Date.HasValue );
        }
        #endregion PreviousDayCommand

        private EmptyDatePicker _datePicker;

        internal override object SelectedObject
        {
            get => GetValue( DateProperty );
            // RaiseOnEqual makes setting the same value again still count as a change, so
            // listeners and the subtitle are refreshed.
            set => SetValueCore( DateProperty, value, Xamarin.Forms.Internals.SetValueFlags.RaiseOnEqual );
        }

        public EmptyDateView()
        {
            InitializeDateView();
        }

        internal void InitializeDateView()
        {
            // Tapping focuses the picker only when the command parameter is a DatePicker; any
            // other parameter does nothing.
            Command = new Xamarin.Forms.Command( obj =>
                                   {
                                       if( obj is DatePicker picker )
                                       {
                                           picker.Focus();
                                       }
                                   } );
            DataView = _datePicker = new EmptyDatePicker { VerticalOptions = LayoutOptions.CenterAndExpand };
            // TwoWay: a Date set in code updates the picker, and a picked date updates Date. No
            // converter is used here.
            _datePicker.SetBinding( EmptyDatePicker.DateProperty,
                                    new Binding( nameof( Date ), BindingMode.TwoWay, source: this ) );
            // Default takes the mode the picker's property declares, so this is not the one-time
            // copy that DateView makes.
            _datePicker.SetBinding( DatePicker.MinimumDateProperty,
                                    new Binding( nameof( MinimumDate ), BindingMode.Default, source: this ) );
            _datePicker.SetBinding( DatePicker.MaximumDateProperty,
                                    new Binding( nameof( MaximumDate ), BindingMode.Default, source: this ) );
            // IsEnabled is not tied to Date here, so the view starts enabled even though the
            // default Date is null.
            SecondaryItem = new TemplatedView();
            // OnDateChanged does not run for the default value, so the subtitle is set here. With
            // the null default it starts empty.
            UpdateSubtitle();
        }

        public override void ResetProperties()
        {
            base.ResetProperties();
            // A reset selects the current date rather than returning to the empty state the view
            // starts in. The value is clamped to the limits.
            Date = DateTime.Now;
        }

        private void UpdateSubtitle()
        {
            // Without a date there is no subtitle. With one, a hidden label holds the formatted
            // text, and an empty string is used if formatting returns null.
            Subtitle = !Date.HasValue ? null : new Label { Text = DateTimeUtil.DefaultDateFormat( Date ) ?? "", IsVisible = false };
        }
    }
}
