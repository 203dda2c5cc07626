/*
 * Report holder for an existing report whose description, converted through XMLUtil, can be edited
 * and saved.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Nursing.Repositories;

namespace ZenreNor.Mobile.Modules.Nursing.Models.Reports {
	public class ReportHolder : BaseReportHolder {
		public Report Report { get; set; }
		public string Description { get; set; }
		public string OriginalDescription { get; set; }

		public ReportHolder(Report report) : base(report.ProblemRegistration) {
			Report = report;
			Description = XMLUtil.Convert(report.Description, null, 0, null) as string;
			OriginalDescription = Description;
		}
        public override Task SaveAsync(DateTime shiftDateTime) {
			// Saves only an updatable report whose description differs from the loaded one,
			// stamping the current time; otherwise null is returned instead of a task.
			if (Report.CanUpdateReport && !Description.Equals(OriginalDescription)) {
				return NursingReportRepository.Instance.GetUpdateNursingReportServiceCaller(Report.ObjectId, DateTime.Now, Description).ExecuteAsync();
			}
			return null;
		}
	}
}
