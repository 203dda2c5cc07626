/*
 * Represents a blank report row in a grouped report where a new description can be typed. Its
 * read-only state is fixed at construction from the group's shift and the report permissions.
 * SaveAsync submits the typed description for the row's registration.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Models.Reports
{  
    using System;
    using System.Threading.Tasks;
    using Repositories;
    using Utilities;

    public class EmptyReportHolder : BaseReportHolder
    {   
        private bool? _isReadOnly;
        public bool? IsReadOnly 
        {  
            get { return _isReadOnly; }
            private set
            {
                _isReadOnly = value;
                RaisePropertyChanged(nameof(IsReadOnly));
            }
        }

        public string Description { get; set; }

        public EmptyReportHolder(GroupedNursingReport groupedNursingReport) : base(groupedNursingReport.ProblemRegistration)
        {
            SetIsReadOnly(groupedNursingReport.IsInCurrentShift);
        }

        /// <summary>
        /// Rows outside the current shift are always read-only. Within the current shift, a void
        /// registration id uses the general-report permission, and any other id uses the
        /// per-registration permission.
        /// </summary>
        private void SetIsReadOnly(bool isCurrentShift)
        {
            if (!isCurrentShift)
            {
                IsReadOnly = true;
                return;
            }
            
            IsReadOnly = ProblemRegistration.ObjectId.IsVoid
                ? !NursingReportDataHolder.Instance.CanAddOrUpdateReportForGeneralReport
                : !NursingReportDataHolder.Instance.CanAddOrUpdateReport;
        }

        /// <summary>
        /// Saving requires a non-empty description and permission for this registration. Otherwise
        /// the method returns null instead of a Task, so a caller that awaits the result directly
        /// gets a NullReferenceException.
        /// </summary>
        public override Task SaveAsync(DateTime shiftDateTime)
        {
            if (!string.IsNullOrEmpty(Description) && NursingReportDataHolder.Instance.GetCanAddOrUpdateReport(ProblemRegistration.ObjectId))
            {
                return NursingReportRepository.Instance.GetAddNursingReportServiceCaller(ProblemRegistration.ObjectId, shiftDateTime, Description).ExecuteAsync();
            }

            return null;
        }
    }
}
