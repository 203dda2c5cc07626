namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    #region Using Directives.

    using System;
    using System.Threading.Tasks;

    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Core.Extensions;
    using ZenreNor.Mobile.Core.Models;
    using ZenreNor.Mobile.Core.Mvvm;
    using ZenreNor.Mobile.Core.Services.Interface;
    using ZenreNor.Mobile.Modules.Medication.Core;
    using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
    using ZenreNor.Mobile.Modules.Medication.Repositories;
    using ZenreNor.Mobile.Modules.Medication.Resources;

    #endregion

    /// <summary>
    ///   AdministerActionApprovalViewModel class.
    /// </summary>
    public class AdministerActionApprovalViewModel : MedicationObjectViewModel<AdministerAction>
    {
        /// <summary>
        ///   Gets the patient.
        /// </summary>
        /// <value>The patient.</value>
        public IPatientInfo Patient { get; }

        /// <summary>
        ///   Gets the patient read by its number (the view names it and its number; see ReadByNumberAsync).
        /// </summary>
        public IPatientInfo PatientRecord { get; private set; }

        /// <summary>
        ///   Gets the approve administer action command.
        /// </summary>
        /// <value>The approve administer action command.</value>
        public AsyncCommand ApproveAdministerActionCommand { get; }

        /// <summary>
        ///   Initializes a new instance of the <see cref="AdministerActionApprovalViewModel" /> class.
        /// </summary>
        /// <param name="administerAction">The administer action.</param>
        public AdministerActionApprovalViewModel(AdministerAction administerAction)
        {
            // CurrentObject is set first because the approve command reads its ObjectId when it
            // runs.
            CurrentObject = administerAction;
            Patient = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;
            ApproveAdministerActionCommand = new AsyncCommand(ApproveAdministration);
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            PatientRecord = await Patient.ReadByNumberAsync();
            RaisePropertyChanged(nameof(PatientRecord));
        }

        private async Task ApproveAdministration(object parameter)
        {
            // The server returns null on failure. In that case a toast is shown and the view stays
            // open so the nurse can retry or leave.
            ResultObject = (AdministerAction)await AdministerActionDraftRepository.Instance.ApproveAdministerActionDraft(CurrentObject.ObjectId)
                                                                .ExecuteAsync().WithActivityIndicatorAsync(this);
            if (ResultObject == null)
            {
                await NavigationService.ShowToastAsync(Strings.InfusionAction_ApproveAction_Error, true);
                return;
            }
            // CommitAndCloseAsync is reached only when approval produced a result object.
            await CommitAndCloseAsync();
        }
    }
}
