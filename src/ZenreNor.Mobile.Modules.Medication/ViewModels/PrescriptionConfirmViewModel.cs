/*
 * Confirms a new prescription built from a template. On load it marks every warning that needs a
 * dispatch text as missing. The user then enters each text through a free-input picker that offers
 * standard texts from the repository, and commit stays blocked until every warning's text is
 * valid. On commit it sends the template id, a map from each warning's hash code to its text, and
 * the indication and DBC references to the repository. A null response or validation errors cancel
 * the commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    class PrescriptionConfirmViewModel : PrescriptionBaseViewModel
    {
        public AsyncCommand DispatchWarningCommand { get; }

        public PrescriptionConfirmViewModel(IPatientInfo patient, PrescriptionModel prescription) : base(patient, prescription)
        {
            Mode = ViewModelMode.New;
            // The command can run only for warnings that are not read-only; the warning arrives as
            // the command parameter.
            DispatchWarningCommand = new AsyncCommand(DispatchWarning, CanDispatchWarning);
        }

        protected override async Task InitializeDataAsync()
        {
            // The base initialization runs before the loop below, which reads
            // CurrentObject.Warnings.
            await base.InitializeDataAsync();

            foreach (var warning in CurrentObject.Warnings)
            {
                // Setting the error up front shows a required warning as incomplete before the
                // user has typed anything.
                if (warning.DispatchRequired)
                {
                    warning.ErrorMessage = Strings.Warning_Dispatch_Required;
                }
            }
        }

        public bool CanDispatchWarning(object arg)
        {
            // The command parameter must be a WarningModel, or the cast throws.
            var warning = (WarningModel)arg;
            return !warning.DispatchReadOnly;
        }

        public async Task DispatchWarning(object arg)
        {
            var warning = (WarningModel)arg;
            var result = await PrescriptionRepository.Instance.GetStandardWarningDispatchTexts().ExecuteAsync().WithActivityIndicatorAsync(this);
            // A null result from the repository becomes an empty list, so the picker always
            // receives a sequence.
            warning.InputDispatchText = await ActionLink.ExecuteAsync<string>(MedicationExtensions.ToControllerPrefix("AdministrationController") + "/ShowFreeInputPicker", result.Result?.Cast<ObjectModel>() ?? Enumerable.Empty<ObjectModel>());

            // A required warning left empty or whitespace-only keeps the error. Any other input,
            // including empty input on an optional warning, clears it.
            if (string.IsNullOrWhiteSpace(warning.InputDispatchText) == true && warning.DispatchRequired == true)
            {
                warning.ErrorMessage = Strings.Warning_Dispatch_Required;
            }
            else
            {
                warning.ErrorMessage = null;
            }

            // The text just changed, so commit availability is checked again.
            CommitCommand.InvalidateCanExecute();
        }

        protected override Task<ValidationResult> ValidateAsync()
        {
            // One warning without a valid dispatch text fails validation for the whole
            // prescription.
            if(CurrentObject.Warnings.All(warning => warning.IsDispatchTextValid) == false)
            {
                return Task.FromResult(ValidationResult.CreateError(Strings.Prescription_Validation_RequiredWarnings));
            }

            return Task.FromResult(ValidationResult.CreateValid());
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            var warnings = new Dictionary<string, string>();

            foreach(var warning in CurrentObject.Warnings)
            {
                // Dictionary.Add throws if two warnings share a HashCode.
                warnings.Add(warning.HashCode, warning.InputDispatchText);
            }

            // A missing indication or DBC is sent as a fixed reference, not as null.
            HiXObjectReference supplementalProductIndication = CurrentObject.SupplementalProductIndication == null ? new HiXObjectReference("ZINDEX_132") : CurrentObject.SupplementalProductIndication.ObjectId;
            HiXObjectReference dbc = CurrentObject.Dbc == null ? new HiXObjectReference("EPISODE_DBCPER") : CurrentObject.Dbc.ObjectId;
            PrescriptionModel prescription = await PrescriptionRepository.Instance.AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbc(CurrentObject.Template.ObjectId, warnings, supplementalProductIndication, CurrentObject.ExpensiveMedicineCustomIndication, dbc).ExecuteAsync().WithActivityIndicatorAsync(this);

            if (prescription == null)
            {
                // Cancelling keeps the view open so the user can try again.
                e.Cancel = true;

                await ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(Strings.ServiceCall_Post_Error_Prescription, true, 4000);
                return;
            }
            else if (prescription.DataSource.ValidationResults.ContainsError)
            {
                e.Cancel = true;

                // The returned prescription replaces CurrentObject so its errors are shown. It
                // takes over the template because a retried commit reads
                // CurrentObject.Template.ObjectId.
                prescription.Template = CurrentObject.Template;
                CurrentObject = prescription;
            }
        }

        protected override object DetermineCommitResult()
        {
            return true;
        }

        protected override object DetermineDiscardResult()
        {
            return false;
        }
    }

}
