/*
 * Ticket detail view model that also exposes an icon provider and a command for downloading the
 * ticket's QR code. The icon provider is created during data initialization, after the base
 * initialization finishes, so it stays null until then.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    public class PatientAppointmentTicketQrCodeDetailsViewModel : ObjectViewModel<IPatientAppointmentTicket>
    {
        public IconProvider DownloadIconProvider { get; private set; }
        public Command DownloadQrCodeCommand { get; }

        public PatientAppointmentTicketQrCodeDetailsViewModel(IPatientAppointmentTicket appointment) : base(appointment)
        {
            // The command wraps the private download method and ignores its command parameter.
            DownloadQrCodeCommand = new AsyncCommand(async obj => {
                await DownloadQrCodeAsync();
            });
        }
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            DownloadIconProvider = await IconProvider.CreateAsync("{2C149320-3A8D-48C9-B8AB-E568AA860F8A}");
        }

        private async Task DownloadQrCodeAsync()
        {
            await NavigationService.ShowToastAsync("Todo downloaden QR-code", true, 4000);
        }
    }
}
