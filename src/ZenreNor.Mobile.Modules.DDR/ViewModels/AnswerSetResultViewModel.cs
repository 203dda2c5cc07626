/*
 * Shows one answer set and lets the user open it for editing. It is built either from an answer
 * set already in hand or from a service caller that fetches one. With a service caller,
 * RetrieveDataProviderAsync runs the call and copies its DataSource into AnswerSet, while the
 * caller's property-change events turn its retrieval status into a localized ReceiveStatus
 * message. HasAnswers and ShouldShowHeader are computed, so setters and handlers raise their
 * notifications explicitly. Dispose detaches the handlers that the service-caller constructor
 * attached.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.DDR.ViewModels
{
    public class AnswerSetResultViewModel : ViewModel, ISupportsDataProvider
    {
        private IAnswerSet _answerSet;

        private readonly IServiceCaller<IAnswerSet> _serviceCaller;

        private string _receiveStatus;

        /// <summary>
        /// If the answer set or its list is null, the lifted comparison null &gt; 0 is false, so
        /// HasAnswers is false and nothing throws.
        /// </summary>
        public bool HasAnswers => AnswerSet?.AnswerList?.Count() > 0;

        public IAnswerSet AnswerSet
        {
            get => _answerSet;
            set
            {
                // The setter notifies even when the same value is assigned, and also notifies the
                // two derived properties that read AnswerSet.
                _answerSet = value;
                RaisePropertyChanged(nameof(AnswerSet));
                RaisePropertyChanged(nameof(HasAnswers));
                RaisePropertyChanged(nameof(ShouldShowHeader));
            }
        }

        public Command EditAnswerSetCommand { get; }

        public bool CanEdit { get; }

        public bool ShouldShowHeader => CanEdit && HasAnswers;

        public string ReceiveStatus
        {
            get => _receiveStatus;
            private set
            {
                if (_receiveStatus != value)
                {
                    _receiveStatus = value;
                    RaisePropertyChanged(nameof(ReceiveStatus));
                    RaisePropertyChanged(nameof(HasAnswers));
                }
            }
        }

        /// <summary>
        /// Shared by both public constructors. The command reads AnswerSet when it runs, not when
        /// it is created, so it edits whichever answer set is current then.
        /// </summary>
        private AnswerSetResultViewModel(bool canEdit)
        {
            EditAnswerSetCommand = new AsyncCommand(async obj => await EditAnswerSetAsync(AnswerSet.ObjectId).WithActivityIndicatorAsync(this));

            CanEdit = canEdit;
        }

        /// <summary>
        /// Subscribes to the caller's events; Dispose removes the same two handlers, so this
        /// instance must be disposed to release them.
        /// </summary>
        public AnswerSetResultViewModel(IServiceCaller<IAnswerSet> serviceCaller, bool canEdit) : this(canEdit)
        {
            _serviceCaller = serviceCaller;
            _serviceCaller.ServiceCallFinished += ServiceCaller_ServiceCallFinished;
            _serviceCaller.PropertyChanged += ServiceCaller_PropertyChanged;
        }

        /// <summary>
        /// No service caller is kept, so RetrieveDataProviderAsync reports only on the given answer
        /// set and Dispose has nothing to detach.
        /// </summary>
        public AnswerSetResultViewModel(IAnswerSet answerSet, bool canEdit) : this(canEdit)
        {
            AnswerSet = answerSet;
        }

        private async Task EditAnswerSetAsync(HiXObjectReference questionnaireResultId)
        {
            // The edit action is asked to lock the result; only a non-null model coming back makes
            // this view commit and close.
            bool shouldLockResult = true;
            if (await ActionLink.ExecuteAsync<IAnswerSetModel>(
                    "LegacyAnswerSet/EditAnswerSetAsync", questionnaireResultId,
                    shouldLockResult) != null)
            {
                await CommitAndCloseAsync();
            }
        }

        private void ServiceCaller_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property of the caller are ignored.
            if (e.PropertyName == nameof(_serviceCaller.RetrievalStatus) ||
                e.PropertyName == nameof(_serviceCaller.DataSource))
            {
                // A status without a case here leaves ReceiveStatus unchanged.
                switch (_serviceCaller.RetrievalStatus)
                {
                    case DataRetrievalStatus.InProgress:
                        ReceiveStatus = ResourceService.GetResource("Application", "DataBeingRetrieved");
                        break;
                    case DataRetrievalStatus.NotInitiated:
                        ReceiveStatus = ResourceService.GetResource("Application", "DataRetrievalNotInitiated");
                        break;
                    case DataRetrievalStatus.Faulted:
                        ReceiveStatus = ResourceService.GetResource("Application", "DataRetrievalFaulted");
                        break;
                    case DataRetrievalStatus.Canceled:
                        ReceiveStatus = ResourceService.GetResource("Application", "DataRetrievalCanceled");
                        break;
                    case DataRetrievalStatus.Retrieved:
                        // Retrieved splits three ways: any answers clear the message; a null data
                        // source is shown as a fault; a data source whose answer list is null or
                        // empty shows the no-data message.
                        if (_serviceCaller?.DataSource?.AnswerList?.Count() > 0)
                        {
                            ReceiveStatus = "";
                        }
                        else if (_serviceCaller?.DataSource == null)
                        {
                            ReceiveStatus = ResourceService.GetResource("Application", "DataRetrievalFaulted");
                        }
                        else
                        {
                            ReceiveStatus = ResourceService.GetResource("Application", "NoWidgetDataToShow");
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Only raises notifications; AnswerSet itself is assigned in RetrieveDataProviderAsync.
        /// </summary>
        private void ServiceCaller_ServiceCallFinished(object sender, ServiceCallFinishedEventArgs e)
        {
            RaisePropertyChanged(nameof(HasAnswers));
            RaisePropertyChanged(nameof(AnswerSet));
        }

        protected override System.Collections.Generic.IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <summary>
        /// With a service caller, each retrieval runs the call again and replaces AnswerSet, even
        /// with null. A null AnswerSet from either constructor gives a faulted provider; otherwise
        /// its answer list is returned as retrieved data.
        /// </summary>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            if (_serviceCaller != null)
            {
                await _serviceCaller.ExecuteAsync();
                AnswerSet = _serviceCaller.DataSource;
            }

            if (AnswerSet == null)
            {
                return DataProvider.CreateWithFaultedStatus();
            }

            return DataProvider.CreateWithRetrievedStatus(AnswerSet.AnswerList);
        }

        protected override void Dispose()
        {
            if (_serviceCaller != null)
            {
                _serviceCaller.ServiceCallFinished -= ServiceCaller_ServiceCallFinished;
                _serviceCaller.PropertyChanged -= ServiceCaller_PropertyChanged;
            }
        }
    }
}
