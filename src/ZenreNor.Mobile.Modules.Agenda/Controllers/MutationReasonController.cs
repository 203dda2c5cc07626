using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using ZenreNor.Mobile.Modules.Agenda.ViewModels;
using ZenreNor.PlatformServices.Agenda.Contracts;

namespace ZenreNor.Mobile.Modules.Agenda.Controllers
{
    /// <summary>
    /// Logicclass Id is the logicclass for AppointmentMutationReason
    /// </summary>
    [LogicClassId(ClassIds.AppointmentMutationReason)]
    public class MutationReasonController : ActionController
    {
        /// <summary>
        /// Creates a view with cancellation reasons for the given agenda and mutation type.
        /// </summary>
        /// <param name="agenda">The agenda to select mutation reasons for.</param>
        /// <param name="mutationType">The type of mutation reasons to get.</param>
        /// <param name="title">The title for the view.</param>
        /// <returns>A view result with the cancellation reasons.</returns>
        public ViewResult MutationReasonView(IAgenda agenda, AppointmentMutationReasonType mutationType, string title)
        {
            // The view model is created lazily inside the factory, so nothing about the agenda or
            // mutation type is read until the view is actually shown.
            return new ViewResult<IMutationReasonView>(() => new MutationReasonViewModel(agenda, mutationType, title));
        }

        /// <summary>
        /// Requests the application to show a view with cancellation reasons.
        /// </summary>
        /// <param name="agenda">The agenda to select mutation reasons for.</param>
        /// <param name="mutationType">The type of mutation reasons to get.</param>
        /// <param name="title">The title for the view.</param>
        /// <returns>A view result that will show the cancellation reasons.</returns>
        public ShowViewResult<CancellationReason> ShowMutationReasonView(IAgenda agenda, AppointmentMutationReasonType mutationType, string title)
        {
            // CreateUri resolves the action name against this controller, so renaming
            // MutationReasonView without updating this string breaks the navigation; the result
            // carries the chosen CancellationReason back to the caller.
            return new ShowViewResult<CancellationReason>(CreateUri("MutationReasonView"), agenda, mutationType, title)
            {
                Mode = ShowViewMode.ModalNavigation,
            };
        }
    }
}
