/*
 * Billing navigation actions, each in two steps: a Show method builds a ShowViewResult that names
 * a Get method through the route "{Name}/Get…View" and carries the patient and other arguments,
 * and that Get method returns a ViewResult whose view model is built by a factory lambda. The
 * attributes on the actions tie their enablement to IsGetActOverviewViewAvailable, which, like
 * IsShowGetTemplateGroupsViewAvailable, asks the billing repository whether billing may be used.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Billing.Publics.Repositories;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Billing.ViewModels;
using ZenreNor.Mobile.Modules.Billing.Publics.Enums;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Views;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;

namespace ZenreNor.Mobile.Modules.Billing.Controllers
{
    [LogicClassId("AMBULANT_VERRICHT")]
    internal sealed class BillingController : ActionController
    {
        /// <summary>
        /// Expression-bodied, so the service locator is asked again on every access rather than the
        /// service being cached in a field.
        /// </summary>
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        #region  ShowViewResult
        public ShowViewResult ShowGetActOverviewView(IPatientInfo patient, [AllowNull] ITemplateGroup templateGroup)
        {
            // The route string must match the name of GetActOverviewView, and the arguments appear
            // in the same order as that method's parameters.
            return new ShowViewResult($"{Name}/GetActOverviewView", patient, templateGroup);
        }

        [ActionText("Application/Billing_Title"), ActionImage("{D9C34797-3D60-4201-9EB1-2083ADFA9433}")]
        [AsyncCanExecuteMethod(nameof(IsGetActOverviewViewAvailable))]
        public ViewResult GetActOverviewView(IPatientInfo? patient, [AllowNull] ITemplateGroup? templateGroup)
            => new ViewResult<IActOverviewView>(() => new ActOverviewViewModel(patient, templateGroup));
        
        public ShowViewResult<IActInfo> ShowGetActEditView(IPatientInfo patient, IActInfo act, ChangeMode changeMode)
        {
            // PopModalOnCommit is set to false, whereas the overview result keeps its default.
            return new ShowViewResult<IActInfo>($"{Name}/GetActEditView", patient, act, changeMode) { PopModalOnCommit = false };
        }

        public ViewResult GetActEditView(IPatientInfo? patient, IActInfo? act, ChangeMode changeMode)
        {
            return new ViewResult<IActEditView>(() => new ActEditViewModel(patient, act, changeMode));
        }

        public ShowViewResult<ITemplateGroup> ShowGetActAddView(IPatientInfo patient, ITemplateGroup templateGroup)
        {
            return new ShowViewResult<ITemplateGroup>($"{Name}/GetActAddView", patient, templateGroup) { PopModalOnCommit = false };
        }

        public ViewResult GetActAddView(IPatientInfo? patient, ITemplateGroup? templateGroup)
        {
            return new ViewResult<IActAddView>(() => new ActAddViewModel(patient, templateGroup));
        }

        [ActionText("Application/Billing_AddActsCommand"), ActionImage("{67A631D1-66E9-48AE-A7EB-7C9D77023B59}")]
        [AsyncCanExecuteMethod(nameof(IsGetActOverviewViewAvailable))]
        public ShowViewResult ShowGetTemplateGroupsView(IPatientInfo patient, [AllowNull] ITemplateGroup templateGroup)
        {
            // Unlike the other Show results, this one sets Mode to Push.
            return new ShowViewResult($"{Name}/GetTemplateGroupsView", patient, templateGroup)
            {
                Mode = ShowViewMode.Push
            };
        }

        public ViewResult GetTemplateGroupsView(IPatientInfo? patient, [AllowNull] ITemplateGroup? templateGroup)
        {
            // Only the patient reaches this view model, so the templateGroup argument has no
            // effect here.
            return new ViewResult<ITemplateGroupsView>(() => new TemplateGroupsViewModel(patient));
        }

        public ShowViewResult<ITemplateGroup> ShowGetTemplateItemsView(IPatientInfo patient, ITemplateGroup templateGroup)
        {
            return new ShowViewResult<ITemplateGroup>($"{Name}/GetTemplateItemsView", patient, templateGroup) { PopModalOnCommit = false };
        }

        public ViewResult GetTemplateItemsView(IPatientInfo? patient, ITemplateGroup? templateGroup)
        {
            return new ViewResult<ITemplateItemsView>(() => new TemplateItemsViewModel(patient, templateGroup));
        }
        #endregion ShowViewResult

        #region CanExecute
        public Task<CanInfo> IsShowGetTemplateGroupsViewAvailable(IActionExecutingContext context)  
            => IsBillingAvailable(context);

        public Task<CanInfo> IsGetActOverviewViewAvailable(IActionExecutingContext context)
            => IsBillingAvailable(context);
        #endregion CanExecute

        #region  Helper_Methods

        /// <summary>
        /// Billing is refused only when the availability caller can run and its ExecuteAsync
        /// returns false. If IsAvailableAsync is false, the check is skipped and CanInfo.Yes is
        /// returned, so the action stays enabled.
        /// </summary>
        private async Task<CanInfo> IsBillingAvailable(IActionExecutingContext context)
        {
            var billingAvailabilityServiceCaller = RepositoryService.GetRepository<IBillingRepository>()
                .IsBillingAvailableServiceCaller();
            // ExecuteAsync is awaited only after IsAvailableAsync returns true, so a caller that
            // cannot run never runs.
            if (await billingAvailabilityServiceCaller.IsAvailableAsync())
            {
                if (!await billingAvailabilityServiceCaller.ExecuteAsync())
                {
                    // This message is the reason given when the action is disabled.
                    return new CanInfo(false, "Billing is not available");
                }
            }
            return CanInfo.Yes;
        }
        #endregion  Helper_Methods

    }
}
