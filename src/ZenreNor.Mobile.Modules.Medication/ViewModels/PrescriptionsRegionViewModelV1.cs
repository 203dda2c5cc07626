/*
 * Three tab view models share one abstract base and differ only in their title and in the
 * selection settings passed to the paged prescription query: active, planned, or stopped together
 * with finished. The base keeps the patient, serves as its own single data provider and wires the
 * selection command. Choosing a prescription opens the prescription detail action for that
 * patient. Once that action completes, the tab reloads its list so that changes made there appear.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Controllers;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
	/// <summary>
	/// This ViewModel presents a collection of Active patient prescriptions to the viewer.
	/// </summary>
	public class ActivePrescriptionsRegionViewModelV1 : PrescriptionsRegionBaseViewModelV1
	{
		/// <summary>
		/// The title is looked up by key name from the Medication resources on every read.
		/// </summary>
		public override string Title => ResourceService.GetResource("Medication", nameof(Strings.Prescriptions_Active));

		public ActivePrescriptionsRegionViewModelV1(IPatientInfo patient) : base(patient) { }

		public override Task<DataProvider> RetrieveDataProviderAsync()
		{
			// Task.FromResult builds the provider synchronously and returns it as a completed
			// task.
			return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(PrescriptionRepository.Instance.GetPagedPrescriptions(new MedicationSelectionSettings { IncludeActiveMedication = true }).AsPager()));
		}
	}

	/// <summary>
	/// This ViewModel presents a collection of Planned prescriptions to the viewer.
	/// </summary>
	public class PlannedPrescriptionsRegionViewModelV1 : PrescriptionsRegionBaseViewModelV1
	{
		public override string Title => ResourceService.GetResource("Medication", nameof(Strings.Prescriptions_Planned));

		public PlannedPrescriptionsRegionViewModelV1(IPatientInfo patient) : base(patient) { }

		public override Task<DataProvider> RetrieveDataProviderAsync()
		{
			// Only planned medication is selected for this tab.
			return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(PrescriptionRepository.Instance.GetPagedPrescriptions(new MedicationSelectionSettings { IncludePlannedMedication = true }).AsPager()));
		}
	}

	/// <summary>
	/// This ViewModel presents a collection of stopped or completed prescriptions to the viewer.
	/// </summary>
	public class StoppedFinishedPrescriptionsRegionViewModelV1 : PrescriptionsRegionBaseViewModelV1
	{
		public override string Title => ResourceService.GetResource("Medication", nameof(Strings.Prescriptions_StoppedFinished));

		public StoppedFinishedPrescriptionsRegionViewModelV1(IPatientInfo patient) : base(patient) { }

		public override Task<DataProvider> RetrieveDataProviderAsync()
		{
			// Setting both flags puts stopped and finished prescriptions together in one tab.
			return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(PrescriptionRepository.Instance.GetPagedPrescriptions(new MedicationSelectionSettings { IncludeStoppedMedication = true, IncludeFinishedMedication = true }).AsPager()));
		}
	}

	/// <summary>
	/// This ViewModel is an abstract base class for viewmodels presenting a collection of PrescriptionModels for the PrescriptionRegions.
	/// </summary>
	public abstract class PrescriptionsRegionBaseViewModelV1 : CollectionViewModel<PrescriptionModel>, ISupportsDataProvider
	{
		/// <summary>
		/// Kept so the selection command can pass the patient to the detail action.
		/// </summary>
		private readonly IPatientInfo _patient;

		public abstract string Title { get; }

		public abstract Task<DataProvider> RetrieveDataProviderAsync();

		public PrescriptionsRegionBaseViewModelV1(IPatientInfo patient)
		{
			_patient = patient;

			// Each subclass gets the same selection behaviour; only the provider and the title
			// differ.
			SelectionCommand = new AsyncCommand(ShowPrescriptionAsync);
		}

		private async Task ShowPrescriptionAsync(object parameter)
		{
			// The bool result of the detail action is ignored; only its completion matters before
			// reloading.
			await ActionLink.ExecuteAsync<bool>(MedicationExtensions.ToControllerPrefix(nameof(PrescriptionController)) + "/ShowPrescription", _patient, (PrescriptionModel) parameter).WithActivityIndicatorAsync(this);
			// Reloads the tab after the detail closes, again showing the activity indicator while
			// the data is retrieved.
			await RetrieveDataAsync().WithActivityIndicatorAsync(this);
		}

		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}
	}
}
