/*
 * Builds the nursing activity plan view and the view for adding a text activity.
 * GetActivityPlanView asks the repository whether paged loading of patient activities is enabled
 * and chooses the paged or the legacy view model. ShowAddTextOrderActivityView routes by name to
 * GetAddTextOrderActivityView, passes the optional selected main activity along, and shows the
 * result as a page.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.ViewModels;
using ZenreNor.Mobile.Modules.Nursing.ViewModels.Legacy;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using ZenreNor.MacAllan;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.Controllers
{
    internal sealed class ActivityPlanController : ActionController
    {
        [ActionText("Nursing/Activities_DisplayName"), ActionImage("{0A2FB75C-9842-4B38-8455-EE325765330B}")]
        public async Task<ViewResult> GetActivityPlanView()
        {
            // The repository check is awaited on every call, and the chosen view model is only
            // constructed when the factory delegate runs.
            return await ActivityPlanRepository.Instance.IsGetNursingActivitiesForPatientWithPagingEnabledAsync()
                ? new ViewResult<IActivityPlanView>(() => new ActivityPlanViewModel())
                : new ViewResult<IActivityPlanView>(() => new LegacyActivityPlanViewModel());
        }

        public ViewResult GetAddTextOrderActivityView(IActivityViewItem selectedMainActivityView = null)
        {
            return new ViewResult<IAddTextActivityView>(() => new AddTextActivityViewModel(selectedMainActivityView));
        }

        [ActionText("Application/AddActivity_Title"), ActionImage("{CDD7AEDF-A5A9-48F8-9DDC-098FE6DD4741}")]
        public ShowViewResult ShowAddTextOrderActivityView(IActivityViewItem selectedMainActivityView = null)
        {
            // The route text must match the GetAddTextOrderActivityView method name, so renaming
            // that method means updating this string.
            return new ShowViewResult($@"{Name}/GetAddTextOrderActivityView", selectedMainActivityView)
            {
                Mode = ShowViewMode.Page
            };
        }
    }
}
