/*
 * Lets the user pick a move or cancel reason for an agenda and reports when none was picked. Both
 * public selectors open the mutation reason view through an action link, passing the agenda, the
 * reason type and a localized title. They then show a toast if the view yields no reason. The
 * returned reason may still be null, so callers must check it. Two further methods read from an
 * appointment's agenda settings whether a reason has to be registered at all.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Controllers;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Agenda.Contracts;

namespace ZenreNor.Mobile.Modules.Agenda.Helpers
{
    internal static class MutationReasonHelper
    {
        /// <summary>
        /// Both services are resolved from the locator on each access, not cached.
        /// </summary>
        private static INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();
        private static IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        public static async Task<ICancellationReason> SelectMovementReasonForAgenda(IAgenda agenda)
        {
            ICancellationReason movementReason = await GetMutationReason(agenda, AppointmentMutationReasonType.Movement,
                ResourceService.GetResource("Agenda", "SelectMovementReason"));
            await ProcessMutationReason(movementReason,
                ResourceService.GetResource("Agenda", "NoMovementReasonSelected"));
            return movementReason;
        }

        public static async Task<ICancellationReason> SelectCancelReasonForAgenda(IAgenda agenda)
        {
            ICancellationReason cancelReason = await GetMutationReason(agenda, AppointmentMutationReasonType.Cancel,
                ResourceService.GetResource("Agenda", "SelectCancelReason"));
            await ProcessMutationReason(cancelReason,
                ResourceService.GetResource("Agenda", "NoCancelReasonSelected"));
            return cancelReason;
        }

        /// <summary>
        /// Does nothing for a non-null reason. For null it shows errorMessage as a toast and
        /// returns normally, so the selector still hands back null.
        /// </summary>
        private static async Task ProcessMutationReason(ICancellationReason mutationReason, string errorMessage)
        {
            if (mutationReason == null)
            {
                await NavigationService.ShowToastAsync(errorMessage, true, 4000);
            }
        }

        private static async Task<ICancellationReason> GetMutationReason(IAgenda agenda,
            AppointmentMutationReasonType mutationReasonType, string viewTitle)
        {
            // The view's result is typed as CancellationReason and returned as the interface, for
            // movement and cancel reasons alike.
            return await ActionLink.ExecuteAsync<CancellationReason>(
                    ActionUri.Create<MutationReasonController>("ShowMutationReasonView"),
                    new object[] { agenda, mutationReasonType, viewTitle });
        }

        public static bool ShouldRegisterCancelReason(Appointment appointment)
        {
            return appointment.AgendaSettings.RegisterCancelReason;
        }

        public static bool ShouldRegisterMovementReason(Appointment appointment)
        {
            return appointment.AgendaSettings.RegisterMovementReason;
        }
    }
}
