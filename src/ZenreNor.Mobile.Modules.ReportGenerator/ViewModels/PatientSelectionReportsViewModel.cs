using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ViewModels
{
	/// <summary>
	/// Represents a viewmodel for report items.
	/// </summary>
	public class PatientSelectionReportsViewModel : BaseReportsViewmodel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PatientSelectionReportsViewModel"/> class.
		/// </summary>
		/// <param name="resultServiceCaller">the serviceCaller holding the reports</param>
		public PatientSelectionReportsViewModel(IServiceCaller resultServiceCaller) : this()
		{
			ResultServiceCaller = resultServiceCaller;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PatientSelectionReportsViewModel"/> class.
		/// </summary>
		public PatientSelectionReportsViewModel() : base(true)
		{
			// Selecting a report opens the patient selection report view, passing only the report.
			ShowReportCommand = new AsyncCommand(
				async obj =>
				{
					await ShowReportExecute((IReport)obj);
				});
		}

		private async Task ShowReportExecute(object selectedItem)
		{
			// The cast assumes the selected item is an IReport; any other type throws.
			var reportModel = (IReport)selectedItem;

			await ActionLink.ExecuteAsync("ReportGenerator/ShowPatientSelectionReportView", reportModel);
		}
	}
}
