using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.ViewModels;

namespace ZenreNor.Mobile.Modules.Agenda.Controllers
{
    /// <summary>
    /// Logicclass Id for 'AGENDA_AFSPRAAK' is the same as 'Appointment'
    /// </summary>
    [LogicClassId(ClassIds.Appointment)]
    public class IndirectTimeController : ActionController
    {
        /// <summary>
        /// Method used to return the views
        /// </summary>
        /// <param name="selectedAgenda">The selected agenda</param>
        /// <param name="homecareActivitiesOverviewDateWindow">The date wnidow for which this view will be opened</param>
        /// <param name="indirectTime">The existing indirect time which will be edited</param>
        /// <param name="useLiveContext">Use the live context to bypass the cache and request patient specific data.
        /// This however will not affect the fetching of reference data</param>
        /// <returns>An EditIndirectTimeView</returns>
        public ViewResult EditIndirectTimeView([AllowNull] IAgenda selectedAgenda, TimeWindow homecareActivitiesOverviewDateWindow, IHomecareAppointment indirectTime, bool useLiveContext)
        {
            // The window runs from midnight of the start day to the appointment's own start and
            // end, so an appointment at 09:00–09:30 on the 5th gives the 5th, 09:00 to 09:30; an
            // end on a later day is kept as it stands.
            var activityTimeWindow =  new TimeWindow(indirectTime.StartDateTime.Date, indirectTime.StartDateTime, indirectTime.EndDateTime);
            // The overview window is widened to also cover the appointment, so the edit view can
            // show an appointment lying outside the date window it was opened from; the view model
            // is built only when the view result runs the factory.
            return new ViewResult<IHomecareIndirectTimeView>(() => new EditHomecareIndirectTimeViewModel(
                selectedAgenda,
                homecareActivitiesOverviewDateWindow.CombineLargestWindow(activityTimeWindow),
                indirectTime,
                useLiveContext
            ));
        }

        /// <summary>
        /// Show a view to alter an existing indirect time. Should not be called without a direct user interaction.
        /// </summary>
        /// <param name="selectedAgenda">The selected agenda</param>
        /// <param name="homecareActivitiesOverviewDate">The date wnidow for which this view will be opened</param>
        /// <param name="indirectTime">The existing indirect time which will be edited</param>
        /// <param name="useLiveContext">Use the live context to bypass the cache and request patient specific data.
        /// This however will not affect the fetching of reference data</param>
        /// <returns>A ShowViewResult for HomecareIndirectTime</returns>
        public ShowViewResult<HomecareIndirectTime> ShowEditIndirectTimeView([AllowNull] IAgenda selectedAgenda, TimeWindow homecareActivitiesOverviewDate, IHomecareAppointment indirectTime, bool useLiveContext)
        {
            // The route string must match the EditIndirectTimeView action name, and the arguments
            // are passed in the same order as that action's parameters, since they are bound by
            // position.
            return new ShowViewResult<HomecareIndirectTime>($"{Name}/EditIndirectTimeView", selectedAgenda, homecareActivitiesOverviewDate, indirectTime, useLiveContext)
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
        /// <returns>An AddIndirectTimeView</returns>
        public ViewResult AddIndirectTimeView([AllowNull] IAgenda selectedAgenda, TimeWindow homecareActivitiesOverviewDateWindow, bool useLiveContext)
        {
            // Unlike the edit view, the date window is passed through unchanged, as there is no
            // existing appointment whose times need to fit inside it.
            return new ViewResult<IHomecareIndirectTimeView>(() => new AddHomecareIndirectTimeViewModel(
                selectedAgenda,
                homecareActivitiesOverviewDateWindow,
                useLiveContext
            ));
        }

        /// <summary>
        /// Show a view to add a new indirect time. Should not be called without a direct user interaction.
        /// </summary>
        /// <param name="selectedAgenda">The selected agenda</param>
        /// <param name="homecareActivitiesOverviewDateWindow">The date wnidow for which this view will be opened</param>
        /// <param name="useLiveContext">Use the live context to bypass the cache and request patient specific data.
        /// This however will not affect the fetching of reference data</param>
        /// <returns>A ShowViewResult for HomecareIndirectTime</returns>
        public ShowViewResult<HomecareIndirectTime> ShowAddIndirectTimeView([AllowNull] IAgenda selectedAgenda, TimeWindow homecareActivitiesOverviewDateWindow, bool useLiveContext)
        {
            // Opens modally with navigation; the argument order must match AddIndirectTimeView's
            // parameters, and the route is built by hand here rather than with CreateUri.
            return new ShowViewResult<HomecareIndirectTime>($"{Name}/AddIndirectTimeView", selectedAgenda, homecareActivitiesOverviewDateWindow, useLiveContext)
            {
                Mode = ShowViewMode.ModalNavigation,
            };
        }
    }
}
