using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ViewModels
{
	/// <summary>
	/// Represents a viewmodel for report items.
	/// </summary>
	public class PatientOrientedReportsViewModel : BaseReportsViewmodel
	{
		private HiXObjectReference _patient;
		/// <summary>
		/// Initializes a new instance of the <see cref="PatientOrientedReportsViewModel"/> class.
		/// </summary>
		/// <param name="resultServiceCaller">the serviceCaller holding the reports</param>
		public PatientOrientedReportsViewModel(IServiceCaller resultServiceCaller, HiXObjectReference patient) : base(false)
		{
			ResultServiceCaller = resultServiceCaller;
			_patient = patient;
			// Selecting a report opens it together with the patient passed in, so the patient must
			// be set before the command can run.
			ShowReportCommand = new AsyncCommand(
				async obj =>
				{
					await ShowReportExecute((IReport)obj);
				});
		}

		private async Task ShowReportExecute(object selectedItem)
		{
			// The cast assumes the selected item is an IReport; any other type throws here.
			await ActionLink.ExecuteAsync("ReportGenerator/ShowPatientOrientedReportView",
				(IReport)selectedItem, _patient);
		}
	}
}
