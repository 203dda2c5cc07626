using System;
using System.Windows.Input;

namespace ZenreNor.Mobile.Core.Filtering
{
    /// <summary>
    /// The display field of a date filter option: the range of dates the user may pick and the
    /// commands of the buttons that step to the next or the previous day.
    /// </summary>
    public sealed class DateFilterDisplayField
    {
        /// <summary>
        /// </summary>
        /// <param name="minimumDate">The first date the user may pick.</param>
        /// <param name="maximumDate">The last date the user may pick.</param>
        /// <param name="nextDayCommand">The command executed when the user steps to the next day.</param>
        /// <param name="previousDayCommand">The command executed when the user steps to the previous day.</param>
        public DateFilterDisplayField(DateTime minimumDate, DateTime maximumDate, ICommand nextDayCommand, ICommand previousDayCommand)
        {
            MinimumDate = minimumDate;
            MaximumDate = maximumDate;
            NextDayCommand = nextDayCommand;
            PreviousDayCommand = previousDayCommand;
        }

        /// <summary>
        /// Gets the first date the user may pick.
        /// </summary>
        public DateTime MinimumDate { get; }

        /// <summary>
        /// Gets the last date the user may pick.
        /// </summary>
        public DateTime MaximumDate { get; }

        /// <summary>
        /// Gets the command executed when the user steps to the next day.
        /// </summary>
        public ICommand NextDayCommand { get; }

        /// <summary>
        /// Gets the command executed when the user steps to the previous day.
        /// </summary>
        public ICommand PreviousDayCommand { get; }
    }
}
