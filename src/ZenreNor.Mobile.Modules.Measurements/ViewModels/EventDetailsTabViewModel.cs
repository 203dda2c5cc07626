/*
 * Loads one session event when the tab initialises, and turns it into the tab's title and a set of
 * action links. InitDataAsync fetches the event through the events repository while an activity
 * indicator shows. If no event comes back, it shows an error toast for 4000 ms and closes the tab.
 * GetTabActionLinks reads the loaded EventModel, so it yields nothing until a load succeeds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    public class EventDetailsTabViewModel : TabViewModel
    {
        private readonly HiXObjectReference _eventId;

        private ISessionEvent _eventModel;

        public ISessionEvent EventModel
        {
            get => _eventModel;
            set
            {
                // Notifies only on a real change, and also raises ViewTitle because the title is
                // read from the event's Description.
                if (!Equals(_eventModel, value))
                {
                    _eventModel = value;
                    RaisePropertyChanged();
                    RaisePropertyChanged(nameof(ViewTitle));
                }
            }
        }

        public override string ViewTitle => EventModel?.Description;

        public EventDetailsTabViewModel(HiXObjectReference eventId)
        {
            _eventId = eventId;
        }

        protected override async Task InitDataAsync()
        {
            var eventResult = await GetEventServiceCaller()
                .ExecuteAsync().WithActivityIndicatorAsync(this);

            // A null call result and a null payload both leave EventModel null, which sends
            // control into the failure branch below.
            EventModel = eventResult?.Result;

            if (EventModel == null)
            {
                var errorMessage = ResourceService.GetResource("Measurements", "Events_Details_Message_RetrieveEventFailed");
                await NavigationService.ShowToastAsync(errorMessage, true, 4000, ToastType.Error);
                // Closing after the toast keeps the tab from staying open with no event and no
                // links.
                await DiscardAndCloseAsync();
            }
        }

        protected override IEnumerable<ActionLink> GetTabActionLinks()
        {
            if (EventModel == null) yield break;

            yield return ActionLinkFactory.Create("Events/EventView", EventModel);

            // Comparing with true makes any null step in the chain count as false.
            if (EventModel.ActionObject?.CurrentActionObject?.ShowAction == true)
            {
                yield return ActionLinkFactory
                    .Create("Actions/ActionView", EventModel.ActionObject.ObjectId);
            }

            // Intervals are offered only for timer events with at least one history entry whose
            // ObjectId is not void; a null history yields false.
            if (EventModel.IsTimer && (EventModel.TimerHistory?.Any(e => !e.ObjectId.IsVoid) ?? false))
            {
                yield return ActionLinkFactory.Create("Events/EventIntervalsView", EventModel);
            }

            // A null FirstAnswerSet or ObjectId makes the negated value null, which the fallback
            // turns into false.
            var firstAnswerSetExists =
                !EventModel.FirstAnswerSet?.ObjectId?.IsVoid ?? false;
            var hasMultipleAnswerSets =
                (EventModel.AnswerSets?.Count() ?? 0) > 1;

            // With a first answer set there must be at least two sets, so one set gives no link;
            // without one, a single set is enough to show the link.
            if (firstAnswerSetExists && hasMultipleAnswerSets || (!firstAnswerSetExists && (EventModel.AnswerSets?.Any() ?? false)))
            {
                yield return ActionLinkFactory.Create("AnswerSet/GetAnswerSetsView",
                    EventModel.AnswerSets.Cast<IAnswerSet>()
                );
            }
        }

        private IServiceCaller<ISessionEvent> GetEventServiceCaller()
        {
            return RepositoryService.GetRepository<IEventsRepository>()
                .GetEventServiceCaller(_eventId, "SessionEventDetails",
                    ApplicationInfo.ApplicationViewFolder + "SessionEventDetails");
        }
    }
}
