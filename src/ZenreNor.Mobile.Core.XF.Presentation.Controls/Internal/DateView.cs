using System;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using Xamarin.Forms;
using Command = ZenreNor.Mobile.Core.Commands.Command;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    /// <summary>
    /// View for <see cref="DateTime"/>.
    /// </summary>
    public sealed class DateView : TemplatedGrid
    {
        #region Date
        /// <summary>
        /// The <see cref="BindableProperty"/> for <see cref="Date"/>.
        /// </summary>
        public static readonly BindableProperty DateProperty = BindableProperty.Create( nameof( Date ), typeof(DateTime?),
                                                                                        typeof(DateView), DateTime.Now,
                                                                                        BindingMode.OneWay, null,
                                                                                        ( b, o, n ) =>
                                                                                            ( (DateView)b ).OnDateChanged( (DateTime?)o, (DateTime?)n ),
                                                                                        null,
                                                                                        ( b, v ) =>
                                                                                            ( (DateView)b ).CoerceDate( (DateTime?)v ) );

        /// <summary>
        /// The selected date.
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
            // Maximum is checked before minimum, so if MaximumDate is set below MinimumDate, a
            // late date ends at MaximumDate and an early one at MinimumDate. Example: with the
            // default limits, 2101-01-05 is stored as 2100-12-31. Clamping runs only when Date is
            // assigned; changing a limit later leaves an existing Date as it is.
            if( date.HasValue && date.Value > MaximumDate )
            {
                return MaximumDate;
            }

            if( date.HasValue && date.Value < MinimumDate )
            {
                return MinimumDate;
            }

            // A null date is passed through unchanged and is never clamped.
            return date;
        }

        private void OnDateChanged( DateTime? oldDate, DateTime? newDate )
        {
            // A null date both deselects and disables the view; a new date sets both again.
            IsSelected = IsEnabled = newDate.HasValue;
            UpdateSubtitle();
            // Listeners are notified first. Afterwards the commands' can-execute state is
            // refreshed, because the default commands can run only while Date has a value.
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
                                                                                               typeof(DateView),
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
                                                                                               typeof(DateView),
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
                                                                                                  typeof(DateView), null,
                                                                                                  BindingMode.OneWay, null,
                                                                                                  null, null,
                                                                                                  ( b, v ) =>
                                                                                                      ( (DateView)b ).CoerceNextDayCommand( v ),
                                                                                                  b =>
                                                                                                      ( (DateView)b ).CreateDefaultNextDayCommand() );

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
            // The stepped date goes through CoerceDate, so it cannot pass MaximumDate. Can-execute
            // checks only for a value, not for the limits. Example: 2100-12-31 plus one day is
            // coerced back to 2100-12-31.
            return new Command( obj => Date = Date.Value.AddDays( 1 ), obj => Date.HasValue );
        }
        #endregion NextDayCommand

        #region PreviousDayCommand
        /// <summary>
        /// The <see cref="BindableProperty"/> for <see cref="PreviousDayCommand"/>.
        /// </summary>
        public static readonly BindableProperty PreviousDayCommandProperty = BindableProperty.Create( nameof( PreviousDayCommand ),
                                                                                                      typeof(ICommand),
                                                                                                      typeof(DateView), null,
                                                                                                      BindingMode.OneWay, null,
                                                                                                      null, null,
                                                                                                      ( b, v ) =>
                                                                                                          ( (DateView)b ).CoercePreviousDayCommand( v ),
                                                                                                      b =>
                                                                                                          ( (DateView)b ).CreateDefaultPreviousDayCommand() );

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
            // Mirrors the next-day command. With the default minimum, 1900-01-01 minus one day
            // stays at 1900-01-01.
            return new Command( obj => Date = Date.Value.AddDays( -1 ), obj => Date.HasValue );
        }
        #endregion PreviousDayCommand

        private DatePicker _datePicker;

        internal override object SelectedObject
        {
            get => GetValue( DateProperty );
            // RaiseOnEqual makes setting the same date again still count as a change. The subtitle
            // and the object-changed event are then refreshed anyway.
            set => SetValueCore( DateProperty, value, Xamarin.Forms.Internals.SetValueFlags.RaiseOnEqual );
        }

        public DateView()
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
            DataView = _datePicker = new DatePicker { VerticalOptions = LayoutOptions.CenterAndExpand };
            // OneWayToSource: a date the user picks flows into Date, but a Date set in code does
            // not move the picker. The converter is read from the application resources while the
            // view is built, so it must be registered before the first DateView is created.
            _datePicker.SetBinding( DatePicker.DateProperty, new Binding( nameof( Date ), BindingMode.OneWayToSource,
                                                                          converter: (IValueConverter)Xamarin.Forms.Application.Current.Resources[
                                                                              "NullableDateTimeToDateConverter" ],
                                                                          source: this ) );
            // OneTime copies the limits into the picker once, at construction. Later changes to
            // MinimumDate or MaximumDate do not reach the picker, though CoerceDate always uses
            // the current values.
            _datePicker.SetBinding( DatePicker.MinimumDateProperty,
                                    new Binding( nameof( MinimumDate ), BindingMode.OneTime, source: this ) );
            _datePicker.SetBinding( DatePicker.MaximumDateProperty,
                                    new Binding( nameof( MaximumDate ), BindingMode.OneTime, source: this ) );
            // OnDateChanged does not run for the default value, so the enabled state and the
            // subtitle are set here directly.
            IsEnabled = Date.HasValue;
            SecondaryItem = new TemplatedView();
            UpdateSubtitle();
        }

        public override void ResetProperties()
        {
            base.ResetProperties();
            // DateTime.Now is read at each reset, whereas the property default is fixed once when
            // the type is first used. The new value is still clamped to the limits.
            Date = DateTime.Now;
        }

        private void UpdateSubtitle()
        {
            // Without a date there is no subtitle. With one, a hidden label carries the formatted
            // text, and an empty string is used if formatting returns null.
            Subtitle = !Date.HasValue ? null : new Label { Text = DateTimeUtil.DefaultDateFormat( Date ) ?? "", IsVisible = false };
        }
    }
}
