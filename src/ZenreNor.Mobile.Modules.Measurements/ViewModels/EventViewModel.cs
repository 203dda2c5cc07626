/*
 * Exposes one session event to its view with flags derived from it, and loads the first answer
 * set's view during initialisation. Setting EventModel raises change notifications for all four
 * derived properties, so bindings stay in step with the event. InitializeDataAsync reads
 * HasFirstAnswerSet to decide whether to request the answer set view, and stores the result in
 * FirstAnswerSetRegionTarget.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using static ZenreNor.PlatformServices.Shared.SharedConstants;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    public class EventViewModel : ViewModel
    {
        private ISessionEvent _eventModel;

        public ISessionEvent EventModel
        {
            get => _eventModel;
            set
            {
                if (!Equals(_eventModel, value))
                {
                    _eventModel = value;
                    RaisePropertyChanged();
                    RaisePropertyChanged(nameof(IsLineEvent));
                    RaisePropertyChanged(nameof(HasEndTime));
                    RaisePropertyChanged(nameof(HasFirstAnswerSet));
                    RaisePropertyChanged(nameof(StartTimeLabelCaption));
                }
            }
        }

        /// <summary>
        /// A timer never counts as a line event here, even when the model flags it as one.
        /// </summary>
        public bool IsLineEvent => EventModel != null
            && EventModel.IsLineEvent && !EventModel.IsTimer;

        /// <summary>
        /// An end time shows only for line events or timers whose EndDateTime differs from the
        /// empty-date constant CSEMPTYDT.
        /// </summary>
        public bool HasEndTime => EventModel != null
            && (IsLineEvent || EventModel.IsTimer)
            && EventModel.EndDateTime != CSDateTime.CSEMPTYDT;

        /// <summary>
        /// Any null in the chain gives false, so a missing event or answer set hides the answer
        /// set.
        /// </summary>
        public bool HasFirstAnswerSet => !EventModel?.FirstAnswerSet?.ObjectId?.IsVoid ?? false;

        /// <summary>
        /// Timers and line events get the start-time caption; every other event, and a null model,
        /// gets the timestamp caption.
        /// </summary>
        public string StartTimeLabelCaption => EventModel != null && (EventModel.IsTimer || EventModel.IsLineEvent) ? 
            ResourceService.GetResource("Measurements", "Events_Details_TimesStartTimeFieldCaption") :
            ResourceService.GetResource("Measurements", "Events_Details_TimesTimestampFieldCaption");

        private IViewViewModelPair _firstAnswerSetRegionTarget;
        public IViewViewModelPair FirstAnswerSetRegionTarget
        {
            get => _firstAnswerSetRegionTarget;
            set
            {
                if (!Equals(_firstAnswerSetRegionTarget, value))
                {
                    _firstAnswerSetRegionTarget = value;
                    RaisePropertyChanged();
                }
            }
        }

        public EventViewModel(ISessionEvent eventModel)
        {
            EventModel = eventModel;
        }

        protected override async Task InitializeDataAsync()
        {
            // The answer set view is requested only when HasFirstAnswerSet is true, and EventModel
            // must be a SessionEvent for the cast to succeed.
            if (HasFirstAnswerSet)
            {
                FirstAnswerSetRegionTarget = await ActionLink
                    .ExecuteAsync<IViewViewModelPair>("AnswerSet/GetAnswerSetResultForAnswerSetIdView", ((SessionEvent)EventModel).FirstAnswerSet.ObjectId);
            }
        }
    }
}
