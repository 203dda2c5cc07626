using System.Collections.Generic;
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

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
	/// <summary>
	/// Second version of the ViewModel for the <see cref="PrescriptionsPage"/> (medication page).
	/// This ViewModel implements a master-detail pattern.
	/// The master section, i.e. to the left of the prescriptions page, shows the different tabs with prescriptions.
	/// The detail section, i.e. to the right of the prescriptions page, shows the workflow for prescribing and administration.
	/// </summary>
	public class PrescriptionsViewModelV2 : CollectionViewModel<PrescriptionModel>
	{
		#region Properties

		private IPatientInfo _patient;
		private List<IViewViewModelPair> _prescriptionTabs;
		private int _selectedIndex;

		/// <summary>
		/// Patient whose prescriptions are to be shown.
		/// </summary>
		public IPatientInfo Patient
		{
			get { return _patient; }
			private set
			{
				_patient = value;
				RaisePropertyChanged(nameof(Patient));
			}
		}

		/// <summary>
		/// Command to start workflow for prescribing a new prescription.
		/// </summary>
		public Command PrescribeCommand { get; }

		/// <summary>
		/// Collection of tabs.
		/// Every tab has its own viewmodel.
		/// </summary>
		public List<IViewViewModelPair> PrescriptionsTabs
		{
			get { return _prescriptionTabs; }
			set
			{
				_prescriptionTabs = value;
				RaisePropertyChanged(nameof(PrescriptionsTabs));
			}
		}

		/// <summary>
		/// Service caller that that counts the number of not stopped prescriptions for the patient.
		/// </summary>
		public IServiceCaller PrescriptionsCountServiceCaller { get; }

		/// <summary>
		/// Number of the tab that was most recently selected.
		/// The tab with number 0 is the most left tab.
		/// </summary>
		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				_selectedIndex = value;
				RaisePropertyChanged(nameof(SelectedIndex));
				// This requires the tabs to be loaded and the index to be inside them, otherwise
				// it throws.
				Refresh();
			}
		}

		#endregion

		#region Constructor

		public PrescriptionsViewModelV2(IPatientInfo patient, IServiceCaller prescriptionsCountServiceCaller)
		{
			Patient = patient;

			PrescriptionsCountServiceCaller = prescriptionsCountServiceCaller;

			// No activity indicator is wrapped here. The controller action handles its own
			// progress display.
			PrescribeCommand = new AsyncCommand(async _ => await PrescribePrescriptionTemplateAsync());
		}

		#endregion

		#region Methods

		protected override async Task InitializeDataAsync()
		{
			var pairs = new List<IViewViewModelPair>();

			// The tab order (active, planned, stopped or finished) decides which index maps to
			// which tab.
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
			// This assumes every tab view model derives from ViewModel.
			ViewModel childViewModel = (ViewModel) PrescriptionsTabs[SelectedIndex].ViewModel;

			if (childViewModel.IsInitialized == false)
			{
				return;
			}

			childViewModel.RefreshCommand.Execute(null);
		}

		private async Task PrescribePrescriptionTemplateAsync()
		{
			// The current tab is refreshed only when the action reports that a prescription was
			// confirmed.
			if (await ActionLink.ExecuteAsync<bool>(ActionController.CreateUri<PrescriptionController>("SelectTemplateAndConfirmPrescription"), Patient))
			{
				Refresh();
			}
		}

		private async Task ServiceCallError()
		{
			ErrorDuringServiceCall = true;
			// The error flag is reset after 3000 ms.
			await Task.Delay(MedicationConstants.ServiceCallError.DefaultAlertLength).ContinueWith((Task tsk) => ErrorDuringServiceCall = false);
		}

		#endregion
	}
}
