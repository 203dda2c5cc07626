/*
 * Pairs each event screen with a show action. Overview, Show, Event and EventIntervals each return
 * a ShowViewResult that names the matching view method as Name plus nameof and passes on the same
 * argument. The view methods put their view model construction in a factory lambda. Overview
 * starts from patient info, Show from an event reference, and the two detail views from an event
 * model that is already loaded, so callers pick the entry point by what they hold.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using ZenreNor.Mobile.Modules.Measurements.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Controllers
{
    [LogicClassId("METINGEN_EVENTS")]
    internal sealed class EventsController : ActionController
    {
        [ActionText(keyID: "Measurements/Events_Title")]
        [ActionImage("{4034E176-B5C9-4B96-82DD-CFA115470E52}")]
        public ViewResult OverviewView(IPatientInfo patientInfo)
        {
            return new ViewResult<IEventsOverviewView>(() => new EventsOverviewViewModel(patientInfo));
        }

        public ShowViewResult Overview(IPatientInfo patientInfo)
        {
            return new ShowViewResult(Name + "/" + nameof(OverviewView), patientInfo);
        }

        /// <summary>
        /// Unlike the other views, this one returns a tab view typed as ITabView rather than a
        /// screen-specific interface.
        /// </summary>
        public ViewResult EventDetailsTabView(HiXObjectReference eventId)
        {
            return new ViewResult<ITabView>(() => new EventDetailsTabViewModel(eventId));
        }

        public ShowViewResult Show(HiXObjectReference eventId)
        {
            return new ShowViewResult(Name + "/" + nameof(EventDetailsTabView), eventId);
        }

        [ActionText(keyID: "Measurements/Events_Details_EventViewTitle")]
        public ViewResult EventView(ISessionEvent eventModel)
        {
            return new ViewResult<IEventView>(() => new EventViewModel(eventModel));
        }

        public ShowViewResult Event(ISessionEvent eventModel)
        {
            return new ShowViewResult(Name + "/" + nameof(EventView), eventModel);
        }

        [ActionText(keyID: "Measurements/Events_Details_IntervalsViewTitle")]
        public ViewResult EventIntervalsView(ISessionEvent eventModel)
        {
            return new ViewResult<IEventIntervalsView>(() => new EventIntervalsViewModel(eventModel));
        }

        public ShowViewResult EventIntervals(ISessionEvent eventModel)
        {
            return new ShowViewResult(Name + "/" + nameof(EventIntervalsView), eventModel);
        }
    }
}
