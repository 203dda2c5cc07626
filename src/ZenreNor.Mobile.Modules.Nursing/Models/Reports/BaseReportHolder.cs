/*
 * Serves as the base for rows shown inside a grouped nursing report. Each row carries the shift
 * time, its problem registration, display flags and its parent group. Subclasses must implement
 * SaveAsync, while InitializeAsync completes immediately unless it is overridden.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models.Reports
{   
    using System;
    using System.Threading.Tasks;
    using Core;

    public abstract class BaseReportHolder : Notifier
    {   
        public DateTime ShiftDateTime { get; set; }

        public ProblemRegistration ProblemRegistration { get; set; }

        public bool CanAddReports { get; set; }

        public bool ShowProblemRegistrationTitle { get; set; }

        public NursingReportItemsGroupWrapper ParentGroup { get; set; }

        /// <summary>
        /// Only the registration is set here; ShiftDateTime and the flags are assigned later by the
        /// owner.
        /// </summary>
        public BaseReportHolder(ProblemRegistration problemRegistration)
        {
            ProblemRegistration = problemRegistration;
        }

        public BaseReportHolder()
        {   
        }

        public virtual Task InitializeAsync()
        {
            return Task.CompletedTask;
        }

        public abstract Task SaveAsync(DateTime shiftDateTime);
    }
}
