using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using ZenreNor.Mobile.Modules.Agenda.ViewModels.HomecareNonClientActivities;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Controllers
{
    /// <summary>
    /// Logicclass Id for 'RP_PROGRAM' is the same as 'Program'
    /// </summary>
    [LogicClassId(ClassIds.Program)]
    public class NonClientActivitiesController : ActionController
    {
        /// <summary>
        /// Method used to return the views
        /// </summary>
        /// <param name="selectedAgenda">The selected agenda</param>
        /// <param name="dateWindow">The date wondow for which this view will be opened</param>
        /// <param name="nonClientActivity">The existing NonClientActvity which will be edited</param>
        /// <param name="useLiveContext">Use the live context to bypass the cache and request patient specific data.
        /// This however will not affect the fetching of reference data</param>
        /// <returns>An EditNonClientActvityView</returns>
        public ViewResult EditNonClientActivityView([AllowNull] IAgenda selectedAgenda, TimeWindow dateWindow, IProgram nonClientActivity, bool useLiveContext)
        {
            // The date window is passed as given; no widening to the activity's own times is done
            // here, unlike the indirect time edit view.
            return new ViewResult<IEditHomecareNonClientActivityView>(() => new EditHomecareNonClientActivityViewModel(
                selectedAgenda,
                dateWindow,
                nonClientActivity,
                useLiveContext
            ));
        }

        /// <summary>
        /// Show a view to alter an existing nonClientActvity. Should not be called without a direct user interaction.
        /// </summary>
        /// <param name="selectedAgenda">The selected agenda</param>
        /// <param name="dateWindow">The date wnidow for which this view will be opened</param>
        /// <param name="nonClientActivity">The existing NonClientActvity which will be edited</param>
        /// <param name="useLiveContext">Use the live context to bypass the cache and request patient specific data.
        /// This however will not affect the fetching of reference data</param>
        /// <returns>A ShowViewResult for HomecareNonClientActivityBase</returns>
        public ShowViewResult<HomecareNonClientActivityBase> ShowEditNonClientActivityView([AllowNull] IAgenda selectedAgenda, TimeWindow dateWindow, IProgram nonClientActivity, bool useLiveContext)
        {
            // The arguments map by position onto EditNonClientActivityView, so their order must
            // stay selectedAgenda, dateWindow, nonClientActivity, useLiveContext.
            return new ShowViewResult<HomecareNonClientActivityBase>(CreateUri("EditNonClientActivityView"), selectedAgenda, dateWindow, nonClientActivity, useLiveContext)
            {
                Mode = ShowViewMode.ModalNavigation,
            };
        }

        /// <summary>
        /// Method used to return the views
        /// </summary>
        /// <param name="selectedAgenda">The selected agenda</param>
        /// <param name="homecareActivitiesOverviewDateWindow">The date wnidow for which this view will be opened</param>
        /// <param name="useLiveContext">Use the live context to bypass the cache and request patient specific data.
        /// This however will not affect the fetching of reference data</param>
        /// <returns>An AddNonClientActivityView</returns>
        public ViewResult AddNonClientActivityView([AllowNull] IAgenda selectedAgenda, TimeWindow homecareActivitiesOverviewDateWindow, bool useLiveContext)
        {
            // The view model is only built when the view result invokes the factory, so the agenda
            // may still be null at that point and is handed on as is.
            return new ViewResult<IAddHomecareNonClientActivityView>(() => new AddHomecareNonClientActivityViewModel(
                selectedAgenda,
                homecareActivitiesOverviewDateWindow,
                useLiveContext
            ));
        }

        /// <summary>
        /// Show a view to add a new nonClientActivity. Should not be called without a direct user interaction.
        /// </summary>
        /// <param name="selectedAgenda">The selected agenda</param>
        /// <param name="homecareActivitiesOverviewDateWindow">The date wnidow for which this view will be opened</param>
        /// <param name="useLiveContext">Use the live context to bypass the cache and request patient specific data.
        /// This however will not affect the fetching of reference data</param>
        /// <returns>A ShowViewResult for AddHomecareNonClientActivity</returns>
        public ShowViewResult<AddHomecareNonClientActivity> ShowAddNonClientActivityView([AllowNull] IAgenda selectedAgenda, TimeWindow homecareActivitiesOverviewDateWindow, bool useLiveContext)
        {
            // The result is typed to AddHomecareNonClientActivity, unlike the edit flow's
            // HomecareNonClientActivityBase, so callers of add and edit receive different result
            // types.
            return new ShowViewResult<AddHomecareNonClientActivity>(CreateUri("AddNonClientActivityView"), selectedAgenda, homecareActivitiesOverviewDateWindow, useLiveContext)
            {
                Mode = ShowViewMode.ModalNavigation,
            };
        }
    }
}
