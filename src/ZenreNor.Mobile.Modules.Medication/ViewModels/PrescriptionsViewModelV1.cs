/*
 * Hosts the medication page's three prescription tabs, which are built through controller actions
 * for the patient, and runs the prescribe-from-template flow. Changing SelectedIndex refreshes the
 * chosen tab's view model, but only if that view model has already been initialized. Prescribing
 * checks that templates exist and lets the user pick one. It then builds a prescription from the
 * template and shows the confirmation. On confirmation it submits the prescription by template id
 * with dispatch texts keyed by warning hash code, then refreshes the current tab. Service failures
 * raise ErrorDuringServiceCall for a fixed interval. Discarding the view triggers the count
 * service caller without awaiting it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Controllers;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
	/// <summary>
	/// ViewModel for the <see cref="PrescriptionsPage"/> which handles all tabs and patientmedication selection.
	/// </summary>
	public class PrescriptionsViewModelV1 : CollectionViewModel<PrescriptionModel>
	{
		private IPatientInfo _patient;
		private List<IViewViewModelPair> _prescriptionTabs;
		/// <summary>
		/// Used as an index into PrescriptionsTabs, which InitializeDataAsync fills with three
		/// entries, so 0 to 2 is the valid range.
		/// </summary>
		private int _selectedIndex;

		public IPatientInfo Patient
		{
			get { return _patient; }
			private set
			{
				_patient = value;
				RaisePropertyChanged(nameof(Patient));
			}
		}
		public Command PrescribeCommand { get; }
		public List<IViewViewModelPair> PrescriptionsTabs
		{
			get { return _prescriptionTabs; }
			set
			{
				_prescriptionTabs = value;
				RaisePropertyChanged(nameof(PrescriptionsTabs));
			}
		}
		public IServiceCaller PrescriptionsCountServiceCaller { get; }
		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				_selectedIndex = value;
				RaisePropertyChanged(nameof(SelectedIndex));
				// Refresh indexes PrescriptionsTabs, so the tabs must already exist when the index
				// changes.
				Refresh();
			}
		}

		public PrescriptionsViewModelV1(IPatientInfo patient, IServiceCaller prescriptionsCountServiceCaller)
		{
			Patient = patient;

			PrescriptionsCountServiceCaller = prescriptionsCountServiceCaller;

			// The whole prescribe flow runs under the activity indicator, and the command
			// parameter is ignored.
			PrescribeCommand = new AsyncCommand(async _ => await PrescribePrescriptionTemplateAsync().WithActivityIndicatorAsync(this));
		}

		protected override async Task InitializeDataAsync()
		{
			List<IViewViewModelPair> pairs = new List<IViewViewModelPair>();

			// The insertion order fixes the meaning of the tab indexes: 0 is active, 1 is planned,
			// and 2 is stopped and completed.
			pairs.Add(await ActionLink.ExecuteAsync<IViewViewModelPair>(MedicationExtensions.ToControllerPrefix(nameof(PrescriptionController)) + "/ActivePrescriptionsRegionView", Patient));
			pairs.Add(await ActionLink.ExecuteAsync<IViewViewModelPair>(MedicationExtensions.ToControllerPrefix(nameof(PrescriptionController)) + "/PlannedPrescriptionsRegionView", Patient));
			pairs.Add(await ActionLink.ExecuteAsync<IViewViewModelPair>(MedicationExtensions.ToControllerPrefix(nameof(PrescriptionController)) + "/StoppedCompletedPrescriptionsRegionView", Patient));

			PrescriptionsTabs = pairs;
		}

		protected override Task DiscardAsync(DiscardViewModelEventArgs e)
		{
			//We need the update the banner count so the updated prescription count retrieved from the server must be retrieved
			PrescriptionsCountServiceCaller?.ExecuteAsync();

			return base.DiscardAsync(e);
		}

		private void Refresh()
		{
			ViewModel childViewModel = (ViewModel) PrescriptionsTabs[SelectedIndex].ViewModel;

			// A tab that is not yet initialized is left alone; only an initialized child has its
			// refresh command executed with a null parameter.
			if (childViewModel.IsInitialized == false)
			{
				return;
			}

			childViewModel.RefreshCommand.Execute(null);
		}

		private async Task PrescribePrescriptionTemplateAsync()
		{
			// If no templates exist, the user sees the versioning-not-supported alert and the flow
			// stops.
			if (await PrescriptionRepository.Instance.PrescriptionTemplatesExistAsync() == false)
			{
				await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Medication", nameof(Strings.Versioning_NotSupported_Title)), ResourceService.GetResource("Medication", nameof(Strings.Versioning_NotSupported_Text)), null, null);
				return;
			}

			IPrescriptionTemplateModel prescriptionTemplate = await ActionLink.ExecuteAsync<IPrescriptionTemplateModel>(MedicationExtensions.ToControllerPrefix(nameof(PrescriptionController)) + "/ShowPrescriptionTemplates");

			// A null template ends the flow without any message.
			if (prescriptionTemplate is null)
			{
				return;
			}

			// The prescription built here is only shown for confirmation; the later submission
			// passes the template id again together with the warnings.
			IPrescriptionModel patientMedication = (await PrescriptionRepository.Instance.AddPrescriptionFromTemplate(prescriptionTemplate.ObjectId, false).ExecuteAsync()).Result;

			// A null result shows the temporary service-call error and stops the flow before
			// confirmation.
			if (patientMedication is null)
			{
				await ServiceCallError();
				return;
			}

			// Only a true result from the confirmation view continues to submission, and that view
			// returns true on commit and false on discard.
			if (await ActionLink.ExecuteAsync<bool>(MedicationExtensions.ToControllerPrefix(nameof(PrescriptionController)) + "/ShowPrescriptionConfirm", Patient, patientMedication) == false)
			{
				return;
			}

			try
			{
				Dictionary<string, string> warnings = new Dictionary<string, string>();

				// Dispatch texts are sent only when the warnings-aware call is available;
				// otherwise an empty dictionary is passed. Each warning's HashCode must be unique,
				// because Dictionary.Add throws on a duplicate key.
				if (await PrescriptionRepository.Instance.IsAddPrescriptionFromTemplateWithWarningsServiceCallAvailable())
				{
					foreach (var warning in patientMedication.Warnings)
					{
						warnings.Add(warning.HashCode, warning.InputDispatchText);
					}
				}

				await PrescriptionRepository.Instance.AddPrescriptionFromTemplateWithWarnings(prescriptionTemplate.ObjectId, warnings).ExecuteAsync();
			}
			catch (System.NullReferenceException)
			{
				// A NullReferenceException during submission is turned into the temporary
				// service-call error; other exceptions propagate.
				await ServiceCallError();
			}

			// This runs both after a successful submission and after a caught null reference, and
			// it refreshes the selected tab.
			Refresh();
		}

		private async Task ServiceCallError()
		{
			ErrorDuringServiceCall = true;
			// The flag is cleared in a continuation after DefaultAlertLength elapses, so the error
			// stays visible for exactly that delay.
			await Task.Delay(MedicationConstants.ServiceCallError.DefaultAlertLength).ContinueWith((Task tsk) => ErrorDuringServiceCall = false);
		}
	}
}
