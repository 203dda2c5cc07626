using System;
using System.Globalization;
using Xamarin.Forms;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;

namespace ZenreNor.Mobile.Modules.Nursing.Presentation.XF.Converters
{
    /// <summary>
    /// Maps a goal registration to a progress value, where 0.0 is an empty bar and 1.0 a full one.
    /// </summary>
    internal class GoalRegistrationToProgressValueConverter : IValueConverter
    {
        private const double EmptyProgress = 0.0;
        private const double FilledProgress = 1.0;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var goalRegistration = value as IGoalRegistration;

            if (goalRegistration == null)
            {
                return EmptyProgress;
            }

            // When the goal is completed, we return a fully filled bar because we do not want to show unnecessary information
            if (goalRegistration.IsCompleted)
            {
                return FilledProgress;
            }

            /* If there is a defined end date for the goal, we generate 
             * a non-empty progress bar that indicates the amount of days left 
             * for this goal to complete.
             */
            DateTime startDate = goalRegistration.StartDate.Date;
            DateTime endDate = goalRegistration.TargetDate.Date;

            // A target date equal to the Delphi empty date means no end date, so no progress can
            // be computed.
            if (endDate.IsEmptyDelphiDateTime())
            {
                return EmptyProgress;
            }

            // A target of today gives a full bar without dividing by the span.
            if (endDate.Equals(DateTime.Today))
            {
                return FilledProgress;
            }

            // Example: start 1st, target 11th, today 6th gives 5 / 10 = 0.5. The result is not
            // clamped, so past the target it exceeds 1.0 and before the start it is negative.
            double difference = (endDate - startDate).TotalDays;
            return (DateTime.Today - startDate).TotalDays / difference;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
