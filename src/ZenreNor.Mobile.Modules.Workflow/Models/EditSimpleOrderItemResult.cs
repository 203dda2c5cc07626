/*
 * Groups a selected recurrence pattern, an optional start date, an optional start time and free
 * text into one result object. The constructor fills all four, and every property stays publicly
 * settable afterwards; null date or time means that part was not given.
 */
using System;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    public class EditSimpleOrderItemResult
    {
        public IRecurrencePatternDefinition SelectedRecurrencePattern { get; set; }
        public DateTime? StartDate { get; set; }
        public TimeSpan? StartTime { get; set; }
        public string FreeText { get; set; }

        public EditSimpleOrderItemResult(IRecurrencePatternDefinition selectedRecurrencePattern, DateTime? startDate,
            TimeSpan? startTime,
            string freeText)
        {
            SelectedRecurrencePattern = selectedRecurrencePattern;
            StartDate = startDate;
            StartTime = startTime;
            FreeText = freeText;
        }
    }
}
