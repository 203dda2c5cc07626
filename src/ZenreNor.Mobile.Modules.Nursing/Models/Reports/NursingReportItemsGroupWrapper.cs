/*
 * Observable collection of one grouped nursing report's items for a problem registration, with a
 * command to add a report. On construction it records whether reports may be added or updated and
 * prepares the predefined-text service caller. It also appends an empty report holder unless an
 * editable one is present, and points each original item's ParentGroup at itself. InitializeAsync
 * starts every holder's initialization at once and waits for all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities;

namespace ZenreNor.Mobile.Modules.Nursing.Models.Reports {
	public class NursingReportItemsGroupWrapper : System.Collections.ObjectModel.ObservableCollection<BaseReportHolder> {
		public GroupedNursingReport GroupedNursingReport { get; }
		public ProblemRegistration ProblemRegistration => GroupedNursingReport.ProblemRegistration;
		public Command AddReportCommand { get; }
		public bool CanAddReports { get; }
		/// <summary>
		/// Given a predefined text and a dictionary link, this function builds a service caller
		/// that executes that text for this group's problem registration.
		/// </summary>
		public Func<IObjectModel, IObjectModel, IServiceCaller<string>> ExecuteServiceCallerFunc => CreateExecuteServiceCaller;
		public IServiceCaller<IEnumerable<IObjectModel>> PredefinedTextServiceCaller { get; set; }

		public NursingReportItemsGroupWrapper(GroupedNursingReport groupedNursingReport) : base(groupedNursingReport.AllReportItems) {
			GroupedNursingReport = groupedNursingReport;
			AddReportCommand = new Command(obj => { AddReportToGroup(); });
			CanAddReports = NursingReportDataHolder.Instance.GetCanAddOrUpdateReport(ProblemRegistration.ObjectId);
			PredefinedTextServiceCaller = NursingReportRepository.Instance.GetPredefinedTextExecutorsForReportServiceCallDefinition(ProblemRegistration.ObjectId);
			PredefinedTextServiceCaller = NursingReportRepository.Instance.GetPredefinedTextExecutorsForReportServiceCallDefinition(ProblemRegistration.ObjectId);
			AddReportToGroup();

			// Only the items passed in are updated here; the empty holder added just above sets
			// its own ParentGroup.
			SetParentGroup(groupedNursingReport.AllReportItems);
		}

		private IServiceCaller<string> CreateExecuteServiceCaller(IObjectModel predefinedText, IObjectModel dictionaryLink) {
			return NursingReportRepository.Instance.GetExecutePredefinedTextForReportServiceCaller(predefinedText.ObjectId, dictionaryLink.ObjectId, ProblemRegistration.ObjectId);
		}

		private void SetParentGroup(IEnumerable<BaseReportHolder> allReportItems) {
			foreach (var report in allReportItems) {
				report.ParentGroup = this;
			}
		}
		public void AddReportToGroup() {
			// Keeps at most one blank entry: no empty holder is added while an updatable report or
			// an empty holder already exists.
			if (HasEditableReport()) return;
			var emptyReportHolder = new EmptyReportHolder(GroupedNursingReport) {
				ParentGroup = this
			};
			Add(emptyReportHolder);
		}

		private bool HasEditableReport() {
			var hasEditableReport = this.Where(holder => holder is ReportHolder)
				.Cast<ReportHolder>()
				.ToList()
				.Where(holder => holder.Report.CanUpdateReport).Any();
			var hasEmptyReportHolder = this.Where(holder => holder is EmptyReportHolder).Any();
			return hasEditableReport || hasEmptyReportHolder;
		}

		public async Task InitializeAsync() {
			List<Task> tasks = new List<Task>();
			foreach (var reportHolder in this) {
				tasks.Add(reportHolder.InitializeAsync());
			}

			await Task.WhenAll(tasks);
		}
	}
}
