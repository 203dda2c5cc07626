/*
 * Holds the activity plan's filter state (grouping by category, hiding completed activities, the
 * selected shift and the date) and calls RaisePropertyChanged with the property's name whenever
 * one of these setters runs. SetFilterValues copies values from a collection of IFilter objects by
 * matching each filter's Id against the property names. DetermineMoveActivityDateTimes builds a
 * window of dates around SelectedMoveActivityDate and publishes it through MoveActivityDates.
 * SelectedMoveActivityDate must therefore be set before that method is called.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models
{
    using System;
    using System.Collections.Generic;
    using Core.Tools;
    using Core.Filtering;
    using Publics.Models;
    using Core;

    public class ActivityPlanFilter : Notifier
    {
        /// <summary>
        /// The move window runs from 3 days before the selected date to 7 days after it, which
        /// gives 11 dates in all.
        /// </summary>
        private const int AmountOfPositiveMoveActivitySelectionDates = 7;
        private const int AmountOfNegativeMoveActivitySelectionDates = 3;

        private bool _groupByCategory;

        /// <summary>
        /// This is the backing field for HideCompletedActivities; assigning the field directly
        /// skips the setter's RaisePropertyChanged call.
        /// </summary>
        public bool _hideCompletedActivities;

        private IShift _selectedShift;
        public bool GroupByCategory
        {
            get { return _groupByCategory; }
            set
            {
                _groupByCategory = value;
                RaisePropertyChanged(nameof(GroupByCategory));
            }
        }

        public bool HideCompletedActivities
        {
            get { return _hideCompletedActivities; }
            set
            {
                _hideCompletedActivities = value;
                RaisePropertyChanged(nameof(HideCompletedActivities));
            }
        }

        public IShift SelectedShift
        {
            get { return _selectedShift; }
            set
            {
                _selectedShift = value;
                RaisePropertyChanged(nameof(SelectedShift));
            }
        }

        /// <summary>
        /// The date defaults to today at midnight when the filter is constructed.
        /// </summary>
        private DateTime _date = DateTime.Today;
        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                RaisePropertyChanged(nameof(Date));
            }
        }

        private DateTime _selectedMoveActivityDate;
        public DateTime SelectedMoveActivityDate
        {
            get { return _selectedMoveActivityDate; }
            set
            {
                // Unlike the other setters, which notify on every assignment, this one notifies
                // only when the value actually changes.
                if (value != _selectedMoveActivityDate)
                {
                    _selectedMoveActivityDate = value;
                    RaisePropertyChanged(nameof(SelectedMoveActivityDate));
                }
            }
        }

        /// <summary>
        /// The list stays null until DetermineMoveActivityDateTimes runs, and assigning it through
        /// this setter raises no notification.
        /// </summary>
        public List<DateTime> MoveActivityDates { get; set; }

        internal void SetFilterValues(IEnumerable<IFilter> allFilters)
        {
            foreach (var filter in allFilters)
            {
                SetFilterValue(filter);
            }
        }

        /// <summary>
        /// Filters whose Id matches no property are ignored. The two boolean filters fall back to
        /// false when SelectedObject is null or not a bool. The shift is cast directly, so null
        /// yields a null shift and any other type throws InvalidCastException. A null date leaves
        /// the current Date unchanged.
        /// </summary>
        internal void SetFilterValue(IFilter filter)
        {
            switch (filter.Id)
            {
                case nameof(GroupByCategory):
                    GroupByCategory = filter.SelectedObject as bool? ?? false;
                    return;
                case nameof(HideCompletedActivities):
                    HideCompletedActivities = filter.SelectedObject as bool? ?? false;
                    return;
                case nameof(SelectedShift):
                    SelectedShift = (IShift)filter.SelectedObject;
                    return;
                case nameof(Date):
                    if (filter.SelectedObject != null) Date = (DateTime)filter.SelectedObject;
                    return;
            }
        } 

        /// <summary>
        /// For a selected day D, the list holds D-3, D-2, D-1, then D through D+7, in ascending
        /// order. While SelectedMoveActivityDate still holds its default DateTime.MinValue,
        /// AddDays(-3) throws ArgumentOutOfRangeException.
        /// </summary>
        public void DetermineMoveActivityDateTimes()
        {
            var dateTimes = new List<DateTime>();
            var selectedDate = SelectedMoveActivityDate;

            for (var i = AmountOfNegativeMoveActivitySelectionDates; i > 0; i--)
            {
                var dateTime = selectedDate.AddDays(-i);

                dateTimes.Add(dateTime);
            }

            // The <= includes offset 0, so the selected day itself appears in the list exactly
            // once.
            for (var i = 0; i <= AmountOfPositiveMoveActivitySelectionDates; i++)
            {
                var dateTime = selectedDate.AddDays(i);

                dateTimes.Add(dateTime);
            }

            // The list is replaced rather than mutated, and a notification is then raised so that
            // bindings pick up the new instance.
            MoveActivityDates = dateTimes;
            RaisePropertyChanged(nameof(MoveActivityDates));
        }
    }
}
