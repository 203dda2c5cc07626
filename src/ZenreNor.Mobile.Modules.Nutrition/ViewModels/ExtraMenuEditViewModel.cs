/*
 * Adapts the patient menu editor to extra menus. It builds only the order, issue and consume input
 * regions that the menu allows. When the user moves forward from order to issue, or from issue to
 * consume, it prepares a deferred service call that returns the menu to the earlier registration
 * phase. Regions are created through controller action links and stored in OrderRegion,
 * IssueRegion and ConsumeRegion, which the phase-change method compares by reference.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Controllers;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Navigation;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    /// <summary>
    /// <see cref="PatientMenuEditViewModel"/> Overwrite for a <see cref="ExtraMenu"/> object.
    /// This is needed because the <see cref="SetReturnToPreviousPhaseOnDiscardTask"/> method behaves differently for a extra menu.
    /// </summary>
    public class ExtraMenuEditViewModel : PatientMenuEditViewModel
    {
        public ExtraMenuEditViewModel(PatientMenu patientMenu) : base(patientMenu)
        {
        }

        /// <summary>
        /// Takes indexes into InputRegions. For a menu in Added state it returns early, leaving
        /// ReturnToPreviousPhaseOnDiscardTask as it was.
        /// </summary>
        protected override void SetReturnToPreviousPhaseOnDiscardTask(int oldIndex, int newIndex)
        {
            if (CurrentObject.ObjectState == ObjectModelState.Added)
                return;

            // Both indexes must be in range of InputRegions, or the indexer throws.
            var oldSelectedRegion = InputRegions[oldIndex];
            var newSelectedRegion = InputRegions[newIndex];

            // E.g. with all three regions present, moving from index 0 (order) to 1 (issue) sets
            // the order rollback. Moving backwards, or going straight from order to consume,
            // matches neither branch and leaves the task unchanged.
            if (oldSelectedRegion == OrderRegion && newSelectedRegion == IssueRegion)
            {
                // new Task<Task> makes a cold task, so the service call does not run until the
                // task is started. The outer task completes with the inner task, which must also
                // be awaited to see the call finish. This rollback also passes ChargePatient.
                ReturnToPreviousPhaseOnDiscardTask = new Task<Task>(async () => await ExtraMenuRepository.Instance
                    .ReturnToOrderedDishesRegistration(CurrentObject.ObjectId, CurrentObject.ChargePatient)
                    .ExecuteAsync()
                    .WithActivityIndicatorAsync<ServiceCallResult<PatientMenu>>(this));
            }
            else if (oldSelectedRegion == IssueRegion && newSelectedRegion == ConsumeRegion)
            {
                // Going back from consume to issue needs only the menu id.
                ReturnToPreviousPhaseOnDiscardTask = new Task<Task>(async () => await ExtraMenuRepository.Instance
                    .ReturnToIssuedDishesRegistration(CurrentObject.ObjectId)
                    .ExecuteAsync()
                    .WithActivityIndicatorAsync<ServiceCallResult<PatientMenu>>(this));
            }
        }

        /// <summary>
        /// Regions are added in order, issue, consume sequence, so their list positions follow the
        /// phases that SetReturnToPreviousPhaseOnDiscardTask compares.
        /// </summary>
        protected override async Task<List<IViewViewModelPair>> GetInputRegions()
        {
            var regions = new List<IViewViewModelPair>();

            // Only create regions that are available for the ExtraMenu.
            if (CurrentObject.OrderedDishesRegistrationAvailable)
            {
                // The action path is the controller prefix, then "/", then the action name. The
                // menu and this view model are passed as arguments to the region view.
                IViewViewModelPair orderRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>((nameof(ExtraMenuController).ToControllerPrefix())
                                                                                                    + "/" + nameof(ExtraMenuController.ExtraMenuOrderInputRegionView),
                                                                                                    new object[] { CurrentObject, this }
                                                                                                   );
                regions.Add(orderRegion);
                // Stored so that phase changes can recognise this region. When a flag is false,
                // the matching property is not assigned here.
                OrderRegion = orderRegion;
            }

            if (CurrentObject.IssuedDishesRegistrationAvailable)
            {
                IViewViewModelPair issueRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>((nameof(ExtraMenuController).ToControllerPrefix())
                                                                                                    + "/" + nameof(ExtraMenuController.ExtraMenuIssueInputRegionView),
                                                                                                    new object[] { CurrentObject, this }
                                                                                                   );
                regions.Add(issueRegion);
                IssueRegion = issueRegion;
            }

            if (CurrentObject.ConsumedDishesRegistrationAvailable)
            {
                IViewViewModelPair consumeRegion = await ActionLink.ExecuteAsync<IViewViewModelPair>((nameof(ExtraMenuController).ToControllerPrefix())
                                                                                                      + "/" + nameof(ExtraMenuController.ExtraMenuConsumeInputRegionView),
                                                                                                      new object[] { CurrentObject, this }
                                                                                                    );
                regions.Add(consumeRegion);
                ConsumeRegion = consumeRegion;
            }

            return regions;
        }
    }
}
