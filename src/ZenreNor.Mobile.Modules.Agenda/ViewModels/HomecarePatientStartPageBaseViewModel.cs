/*
 * Drives the start page for a homecare patient: it loads the patient's open transfer orders,
 * attaches action items to each, and resolves two embedded views for attention registrations and
 * isolation indications. The constructor wraps the patient as the page object, wires the maps
 * command and subscribes to order-finished messages, so the transfer list reloads whenever an
 * order-finished message arrives. Initialization runs the loading steps one after another and only
 * then derives HasTransfersOrders; derived classes extend InitializationTasks and may supply the
 * transfer-order context. Dispose removes the subscription, disposes both embedded view models and
 * clears the application-wide homecare MRU patient-selection flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    #nullable enable
    internal class HomecarePatientStartPageBaseViewModel : ObjectViewModel<ObjectModel>
    {
        /// <summary>
        /// Replaced as a whole on each reload rather than edited in place, so the setter's change
        /// notification is what refreshes the bound list.
        /// </summary>
        private ObservableCollection<IOrder> _transferItems;
        private bool _hasTransfersOrders;
        private IViewViewModelPair? _attentionsTarget;
        private IViewViewModelPair? _isolationIndicationsTarget;

        public ICommand OpenMapsCommand { get; }

        public ObservableCollection<IOrder> TransferItems
        {
            get => _transferItems;
            private set
            {
                _transferItems = value;
                RaisePropertyChanged();
            }
        }

        public bool HasTransfersOrders
        {
            get => _hasTransfersOrders;
            set
            {
                _hasTransfersOrders = value;
                RaisePropertyChanged();
            }
        }

        public IViewViewModelPair? AttentionsTarget
        {
            get => _attentionsTarget;
            set
            {
                _attentionsTarget = value;
                RaisePropertyChanged();
            }
        }

        public IViewViewModelPair? IsolationIndicationsTarget
        {
            get => _isolationIndicationsTarget;
            set
            {
                _isolationIndicationsTarget = value;
                RaisePropertyChanged();
            }
        }

        public HomecarePatientStartPageBaseViewModel(IPatientInfo patientInfo)
            : base((ObjectModel)patientInfo)
        {
            _transferItems = new ObservableCollection<IOrder>();

            // The command can execute only while the patient's AddressLine is non-blank; see
            // CanOpenMaps.
            OpenMapsCommand = new AsyncCommand(
                _ =>
                {
                    return OpenMapsAsync();
                },
                _ =>
                {
                    return CanOpenMaps();
                });

            // Subscribed with this instance as owner, which is the key Dispose uses to
            // unsubscribe.
            MessagingService.Subscribe<OrderFinishedMessage>(this, TransferFinished);
        }

        /// <summary>
        /// Reloads the transfer list with the page's activity indicator shown while it runs.
        /// </summary>
        private async void TransferFinished(object sender, OrderFinishedMessage message)
        {
            await RetrieveTransferalOrdersAsync()
                .WithActivityIndicatorAsync(this);
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            // InitializationTasks returns one task covering every step, and the steps run
            // sequentially inside it; HasTransfersOrders is computed only after all of them
            // finish.
            await Task.WhenAll(InitializationTasks());

            // Null-safe: a null list and an empty list both give false.
            HasTransfersOrders = TransferItems?.Any() == true;
        }

        /// <summary>
        /// Each step is awaited before the next one starts; overrides should await this base method
        /// to keep the transfer list, attentions and isolation indications loaded.
        /// </summary>
        protected virtual async Task InitializationTasks()
        {
            await RetrieveTransferalOrdersAsync();
            await InitializeAttentionViewViewModelPairsAsync();
            await InitializeIsolationIndicationsViewViewModelPairsAsync();
        }

        protected override void Dispose()
        {
            base.Dispose();

            MessagingService.Unsubscribe<OrderFinishedMessage>(this);

            // Both embedded view models are disposed together with this page; the null checks
            // cover pairs that never loaded.
            if (AttentionsTarget?.ViewModel != null)
            {
                ((IDisposable)AttentionsTarget.ViewModel).Dispose();
            }

            if (IsolationIndicationsTarget?.ViewModel != null)
            {
                ((IDisposable)IsolationIndicationsTarget.ViewModel).Dispose();
            }

            // Resets the application-wide homecare MRU patient-selection flag when the page goes
            // away.
            ApplicationInfo.IsHomecareMRUPatientSelection = false;
        }

        private async Task InitializeAttentionViewViewModelPairsAsync()
        {
            // Builds a download context from this patient's number so the registrations are
            // fetched for the page's patient; the isolation step builds its own context the same
            // way.
            ServiceCallContext downloadContext = await ((IOfflineApplicationService)ServiceLocator.Default
                .GetService<IApplicationService>())
                .CreateDownloadContextForPatientAsync(((IPatientInfo)CurrentObject).PatientNumber);

            // Resolves a registrations region overview restricted to the HOMATT functional type.
            AttentionsTarget =
                await ActionLink.ExecuteAsync<IViewViewModelPair>(
                    "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes",
                    new List<string> { "HOMATT" },
                    null,
                    downloadContext);
        }

        private async Task InitializeIsolationIndicationsViewViewModelPairsAsync()
        {
            ServiceCallContext downloadContext = await ((IOfflineApplicationService)ServiceLocator.Default
                .GetService<IApplicationService>())
                .CreateDownloadContextForPatientAsync(((IPatientInfo)CurrentObject).PatientNumber);

            IsolationIndicationsTarget = await ActionLink.ExecuteAsync<IViewViewModelPair>(
                "DcrRegistration/IsolationIndicationOverview",
                downloadContext);
        }

        /// <summary>
        /// The base returns null, so GetTransferOrdersAsync receives a null context unless a
        /// derived class overrides this.
        /// </summary>
        protected virtual ServiceCallContext GetTransferalOrderContext()
        {
            return null;
        }

        private async Task RetrieveTransferalOrdersAsync()
        {
            IEnumerable<IOrder> transferOrders =
                await RepositoryService.GetRepository<IOrderRepository>()
                    .GetTransferOrdersAsync(GetTransferalOrderContext());

            // A null result leaves the previous TransferItems in place, while an empty result
            // replaces them with an empty list.
            if (transferOrders != null)
            {
                var orderList = new List<ReadOnlyOrder>();

                // The foreach casts each IOrder to ReadOnlyOrder.
                foreach (ReadOnlyOrder order in transferOrders)
                {
                    // Keeps every order whose IsCompleted value is anything but true: a missing
                    // field or a null value keeps the order, while true drops it.
                    if (((bool?)order["IsCompleted"]?.Value) != true)
                    {
                        orderList.Add(order);
                        // Actions are attached before the list is published, so the bound view
                        // receives each order with its actions already in place.
                        await InitializeOrderItemActions(order);
                    }
                }

                TransferItems = new ObservableCollection<IOrder>(orderList);
            }
        }

        private async Task InitializeOrderItemActions(ReadOnlyOrder order)
        {
            // When the repository supports user flow transitions, one action is added per
            // available transition, each executable only when its code is AFG; otherwise a single
            // localized CompleteOrder action runs AFG with no execute check.
            if (await RepositoryService.GetRepository<IOrderRepository>().IsAvailableUserFlowTransitionsSupported())
            {
                List<IFlowTransition> availableTransitions = order.AvailableUserFlowTransitions;

                if (availableTransitions.Any())
                {
                    foreach (IFlowTransition transition in availableTransitions)
                    {
                        var itemActionPrimary = new ItemAction(
                            transition.Description,
                            async _ => await DoGlobalActionAsync(order.ObjectId, transition.GlobalActionCode),
                            _ => transition.GlobalActionCode == "AFG");
                        order.ItemActions.Add(itemActionPrimary);
                    }
                }
            }
            else
            {
                var itemActionPrimary = new ItemAction(
                    ResourceService.GetResource("Workflow", "CompleteOrder"),
                    async _ => await DoGlobalActionAsync(order.ObjectId, "AFG"));
                order.ItemActions.Add(itemActionPrimary);
            }
        }

        /// <summary>
        /// After the action completes, the whole transfer list is reloaded, so orders that are now
        /// completed drop out through the IsCompleted filter.
        /// </summary>
        private async Task DoGlobalActionAsync(HiXObjectReference orderId, string globalActionId)
        {
            await RepositoryService.GetRepository<IOrderRepository>().DoGlobalActionAsync(orderId, globalActionId)
                .WithActivityIndicatorAsync(this);

            await RetrieveTransferalOrdersAsync()
                .WithActivityIndicatorAsync(this);
        }

        private bool CanOpenMaps()
        {
            // Reads the AddressLine field of the page object; a null, empty or whitespace address
            // disables OpenMapsCommand.
            return !string.IsNullOrWhiteSpace((string)CurrentObject?["AddressLine"].Value);
        }

        private async Task OpenMapsAsync()
        {
            string alertTitle = ResourceService.GetResource("Agenda", "OpenMapsAlertTitle");
            string alertAccept = ResourceService.GetResource("Agenda", "OpenMapsAlertAccept");
            string alertCancel = ResourceService.GetResource("Commands", "CancelCommand");

            // Maps open only when the user picks the accept button in the confirmation alert.
            if (await NavigationService.DisplayAlertAsync(alertTitle, string.Empty, alertAccept, alertCancel))
            {
                try
                {
                    ServiceLocator.Default.GetService<IMapsService>().OpenMaps((string)CurrentObject?["AddressLine"].Value);
                }
                catch (Exception exception)
                {
                    // Any exception from the maps service is caught, reported to the user with a
                    // toast and then logged, so the command itself completes without faulting.
                    await NavigationService.ShowToastAsync(
                        ResourceService.GetResource("Agenda", "CouldNotOpenMaps"),
                        true,
                        4000,
                        ToastType.NoAction);

                    LogService.LogException(exception);
                }
            }
        }
    }
}
