/*
 * Holds a patient and a prescription for a view and offers two commands that act on a WarningModel
 * passed as the command argument: one shows the warning's prescription text in an alert, and the
 * other lets the user enter dispatch text for it. InitializeDataAsync asks the repository whether
 * the warnings-aware add call is available and stores the answer in IsDispatchAvailable. It then
 * re-evaluates the commit and dispatch commands, since their can-execute checks read that flag.
 * After dispatch text is entered, the warning's error message is set or cleared and commit is
 * re-checked, so a CanCommit that reads the warnings sees their new state.
 */
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
	class PrescriptionBaseViewModelV1 : ObjectViewModel<IPrescriptionModel>
	{
		private IPatientInfo _patient;
		private AsyncCommand _showPrescriptionTextCommand;
		private AsyncCommand _dispatchWarningCommand;


		/// <summary>
		/// Set in InitializeDataAsync without change notification, so the commands that depend on
		/// it are re-evaluated explicitly there.
		/// </summary>
		public bool IsDispatchAvailable { get; set; }
		public IPatientInfo Patient
		{
			get => _patient;
			set
			{
				_patient = value;
				RaisePropertyChanged(nameof(Patient));
			}
		}
		public AsyncCommand ShowPrescriptionTextCommand
		{
			get => _showPrescriptionTextCommand;
			set
			{
				_showPrescriptionTextCommand = value;
				RaisePropertyChanged(nameof(ShowPrescriptionTextCommand));
			}
		}
		public AsyncCommand DispatchWarningCommand
		{
			get => _dispatchWarningCommand;
			set
			{
				_dispatchWarningCommand = value;
				RaisePropertyChanged(nameof(DispatchWarningCommand));
			}
		}

		public PrescriptionBaseViewModelV1(IPatientInfo patient, IPrescriptionModel prescription)
			: base(prescription)
		{
			Patient = patient;

			ShowPrescriptionTextCommand = new AsyncCommand(ShowWarningDetails);
			// CanDispatchWarning reads IsDispatchAvailable, which stays false by default until
			// InitializeDataAsync sets it, so dispatch is unavailable before initialization
			// completes.
			DispatchWarningCommand = new AsyncCommand(DispatchWarning, CanDispatchWarning);
		}

		protected override async Task InitializeDataAsync()
		{
			IsDispatchAvailable = await PrescriptionRepository.Instance.IsAddPrescriptionFromTemplateWithWarningsServiceCallAvailable();
			CommitCommand.InvalidateCanExecute();
			DispatchWarningCommand.InvalidateCanExecute();
		}

		private async Task ShowWarningDetails(object arg)
		{
			WarningModel warning = (WarningModel) arg;
			await NavigationService.DisplayAlertAsync(warning.WarningTypeDescription, warning.PrescriptionText, null, null);
		}

		private bool CanDispatchWarning(object arg)
		{
			// Short-circuit evaluation returns false for a null argument before the cast is
			// reached; otherwise the warning must also not be read-only for dispatch.
			return IsDispatchAvailable && arg != null && !((WarningModel) arg).DispatchReadOnly;
		}

		private async Task DispatchWarning(object arg)
		{
			// A null list of standard texts becomes an empty sequence below, so the picker always
			// receives a collection.
			var standardWarningDispatchTexts = (await PrescriptionRepository.Instance.GetStandardWarningDispatchTexts().ExecuteAsync().WithActivityIndicatorAsync(this)).Result;
			WarningModel warning = (WarningModel) arg;
			// The picker is offered the standard texts as choices, and the string it returns
			// becomes the warning's dispatch text.
			warning.InputDispatchText = await ActionLink.ExecuteAsync<string>(MedicationExtensions.ToControllerPrefix("AdministrationController") + "/ShowFreeInputPicker", standardWarningDispatchTexts?.Cast<ObjectModel>() ?? Enumerable.Empty<ObjectModel>());

			// Only a required warning left empty or whitespace gets the required-dispatch error;
			// every other outcome clears any earlier error.
			if (string.IsNullOrWhiteSpace(warning.InputDispatchText) && warning.DispatchRequired)
			{
				warning.ErrorMessage = Strings.Warning_Dispatch_Required;
			}
			else
			{
				warning.ErrorMessage = null;
			}

			// The warning's dispatch state may have changed, so commit availability is evaluated
			// again.
			CommitCommand.InvalidateCanExecute();
		}
	}
}
