/*
 * Shows a code for an administration that needs a second approval and offers two actions:
 * approving it, or administering it once the server reports it approved. Both paths store the
 * repository result in one field, and only a non-null result commits and closes the view.
 * DetermineCommitResult returns that field to the caller. The scan type reference passed in by the
 * caller is forwarded unchanged into the administered update.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Barcodes.Messages;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Core;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    public class AdministrationDoubleApprovalCodeViewModel : ObjectViewModel<Administration>
    {
        private readonly HiXObjectReference _scanTypeId;
        private Administration _resultAdministration;
        
        public string QrCode { get; }

        public AsyncCommand AdministerAdministrationCommand { get; }

        public AsyncCommand ApproveAdministrationCommand { get; }

        public AdministrationDoubleApprovalCodeViewModel(Administration administration, HiXObjectReference scanTypeId)
        {
            // CurrentObject is assigned directly because this constructor does not pass the
            // administration to a base constructor.
            CurrentObject = administration;

            _scanTypeId = scanTypeId;

            // The code is the fixed prefix followed by the administration's only object id. Single
            // throws if ObjectIds holds zero or several ids, so construction needs a reference
            // with exactly one id.
            QrCode = "ADBCR" + administration.ObjectId.ObjectIds.Single();
            
            AdministerAdministrationCommand = new AsyncCommand(async _ => await Administer().WithActivityIndicatorAsync(this), CanAdminister);

            ApproveAdministrationCommand = new AsyncCommand(async _ => await ApproveAdministration().WithActivityIndicatorAsync(this), _ => CanApproveAdministration());
        }

        private bool CanApproveAdministration() => CurrentObject.CanExecuteCommand("Commands.Administration.ApproveAdministration");

        private async Task ApproveAdministration()
        {
            _resultAdministration = await AdministrationRepository.Instance.ApproveAdministration(CurrentObject.ObjectId).ExecuteAsync();

            if (_resultAdministration == null)
            {
                return;
            }            

            await CommitAndCloseAsync();
        }

        /// <summary>
        /// Administering here is always offered; the double approval is checked on the server when
        /// the command is tapped.
        /// </summary>
        private bool CanAdminister(object arg) => true;

        private async Task Administer()
        {
            // Approval is asked from the server each time the command runs, not read from the
            // locally held object. This is why CanAdminister can stay true.
            if (await AdministrationRepository.Instance.IsAdministrationApproved(CurrentObject.ObjectId).ExecuteAsync())
            {
                _resultAdministration = await AdministerAdministration();

                if (_resultAdministration == null)
                {
                    return;
                }

                await CommitAndCloseAsync();
            }
            else
            {
                // When the administration is not approved yet, only an error toast is shown;
                // nothing is committed and the view stays open.
                await NavigationService.ShowToastAsync(Strings.AdministrationNotApproved_Message, true, 1000, ToastType.Error);
            }
        }

        private async Task<Administration> AdministerAdministration()
        {
            // Infusion administrations send rate, dosage, total dosage and volume, while others
            // send only the amount. Both stamp the local time from DateTime.Now and pass the batch
            // number, the scan type and the barcode description already on the object.
            if (CurrentObject.IsInfusionType)
            {
                return await AdministrationRepository.Instance.UpdateInfusionAdministrationAsAdministered(CurrentObject.ObjectId, DateTime.Now, CurrentObject.Rate, CurrentObject.Dosage, CurrentObject.TotalDosage, CurrentObject.Volume, CurrentObject.BatchNumber, _scanTypeId, CurrentObject.BarcodeParseResultDescription).ExecuteAsync();
            }

            return await AdministrationRepository.Instance.UpdateAdministrationAsAdministered(CurrentObject.ObjectId, DateTime.Now, CurrentObject.Amount, CurrentObject.BatchNumber, _scanTypeId, CurrentObject.BarcodeParseResultDescription).ExecuteAsync();
        }

        protected override object DetermineCommitResult() => _resultAdministration;
    }
}
