using ZenreNor.Mobile.Modules.Billing.Publics.Repositories;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Billing.Publics.Enums;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Billing.Messages;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Billing.ViewModels
{
    /// <summary>
    /// The ActOverviewViewModel is the ViewModel belonging to the ActOverframe.
    /// It contains all the actions belonging to the ActOverframe.
    /// </summary>
    public class ActOverviewViewModel : CollectionViewModel<IActInfo>, ISupportsDataProvider
    {
        private IPatientInfo _patient;
        private bool _noDataFound;
        private string _noActsAvailableMessage;

        public IPatientInfo Patient
        {
            get => _patient;
            private set
            {
                _patient = value;
                RaisePropertyChanged();
            }
        }

        private ITemplateGroup TemplateGroup { get; set; }
        /// <summary>
        /// Creates a new instance of ActOverviewViewModel with the given <see cref="IPatientInfo"/>.
        /// </summary>
        /// <param name="patient">the selected patient.</param>
        public ActOverviewViewModel(IPatientInfo patient, ITemplateGroup templateGroup)
        {
            var resourceService = ServiceLocator.Default.GetService<IResourceService>();
            TemplateGroup = templateGroup;
            Patient = patient;
            NoActsAvailableMessage = resourceService.GetResource("Billing", "NoActsAvailableText");

            ItemActions = new List<ItemAction>
            {
                new ItemAction(resourceService.GetResource("Billing", "Edit_Title"),ShowActEditViewForEditing,CanShowActEditViewForEditing),
                new ItemAction(resourceService.GetResource("Billing", "Delete_Title"),ShowActEditViewForDeletion,CanShowActEditViewForDeletion)
            };

            SubscribeToMessageService(MessagingService);
        }


        /// <summary>
        /// Disposes the actOverviewViewModel.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();
            UnsubscribeFromMessageService(MessagingService);
        }


        /// <summary>
        /// Sets and gets the value of NoActsAvailableMessage.
        /// </summary>
        public string NoActsAvailableMessage
        {
            get => _noActsAvailableMessage;
            set
            {
                _noActsAvailableMessage = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Checks if the given object can be edited.
        /// </summary>
        /// <param name="obj">The object to check.</param>
        /// <returns>false when there is no act, otherwise the value of the act's CanEdit property.</returns>
        private bool CanShowActEditViewForEditing(object obj)
        {
            // Returns false for a null item; a non-null item that is not an IActInfo would throw a
            // NullReferenceException on the cast result, so the action list is meant to hold only
            // IActInfo items.
            return (obj != null) && (obj as IActInfo).CanEdit;
        }

        /// <summary>
        /// Opens an overlay with the edit view so that the user can change the selected Act in the preview.
        /// </summary>
        /// <param name="obj">The item that should be edited.</param>
        private async void ShowActEditViewForEditing(object obj)
        {
            // The overview waits for the edit overlay to finish before reloading, so the list
            // reflects whatever the edit view saved, or the unchanged data if it was cancelled.
            await ActionLink.ExecuteAsync<IActInfo>("Billing/ShowGetActEditView", Patient, obj, ChangeMode.Change);

            // Reloads even when the edit was cancelled, because the overlay's outcome is not
            // inspected here.
            await RetrieveDataAsync();
        }

        /// <summary>
        /// Checks if the given object can be deleted.
        /// </summary>
        /// <param name="obj">The object to check.</param>
        /// <returns>false when there is no act, otherwise the value of the act's CanDelete property.</returns>
        private bool CanShowActEditViewForDeletion(object obj)
        {
            // Same rule as the edit check: a null item can never be deleted, otherwise the act's
            // own CanDelete flag decides.
            return (obj != null) && (obj as IActInfo).CanDelete;
        }

        /// <summary>
        /// Shows an alert for confirming deletion.
        /// Deletes the act on 'delete' in the alert.
        /// Refresh data on success.
        /// </summary>
        /// <param name="obj">The item that should be deleted.</param>
        private async void ShowActEditViewForDeletion(object obj)
        {
            var resourceService = ServiceLocator.Default.GetService<IResourceService>();
            // Cast before the alert so the act's description can be quoted in the confirmation
            // text.
            var act = (IActInfo)obj;

            // Only a confirmed alert continues; cancelling leaves the act and the list untouched.
            if (await NavigationService.DisplayAlertAsync(resourceService.GetResource("Billing", "Delete_Action_Title") + "?", "\"" + act.Description + "\"", resourceService.GetResource("Billing", "Delete_Title"), resourceService.GetResource("Billing", "Cancel_Title")))
            {
                var serviceCaller = RepositoryService.GetRepository<IBillingRepository>().GetDeleteActServiceCaller(Patient, act);

                // A null caller from the repository means no delete is possible, and the method
                // ends without any message to the user.
                if (serviceCaller != null)
                {
                    try
                    {
                        var result = (ExchangeObjectWithStatus<PostObjectStatus>)await serviceCaller.ExecuteAsync();
                        // Only an Ok status marks the act as deleted locally and triggers a reload
                        // of the list.
                        if (result != null && result.Status == PostObjectStatus.Ok)
                        {
                            // Set before the reload so the local act object already reflects the
                            // deletion.
                            act.Deleted = true;
                            await RetrieveDataAsync();
                        }
                        else if (result != null && result.Status == PostObjectStatus.Input && !string.IsNullOrEmpty(result.Message))
                        {
                            await NavigationService.DisplayAlertAsync(resourceService.GetResource("Billing", "Delete_Action_Title"), result.Message);
                        }
                        else
                        {
                            await NavigationService.DisplayAlertAsync(resourceService.GetResource("Billing", "Delete_Action_Title"), resourceService.GetResource("Billing", "Delete_Fail"));
                        }
                    }
                    catch
                    {
                        await NavigationService.DisplayAlertAsync(resourceService.GetResource("Billing", "Delete_Action_Title"), resourceService.GetResource("Billing", "Delete_Exception"));
                    }
                }
            }
        }

        /// <summary>
        /// Sets and gets a list of actions for the ItemAction button.
        /// </summary>
        public List<ItemAction> ItemActions { get; set; }

        /// <summary>
        /// Retrieves data provider to draw list of acts.
        /// </summary>
        /// <returns>DataProvider.</returns>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Task.FromResult only wraps an already-built pager; the call itself runs
            // synchronously.
            return DataProvider.CreateWithServiceCallerStatus(await Task.FromResult(RepositoryService.GetRepository<IBillingRepository>().GetActsServiceCaller().AsPager()));
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <summary>
        /// When set to true, the UI shows a message that there's nothing found to show.
        /// </summary>
        public bool NoDataFound
        {
            get => _noDataFound;
            set
            {
                // Raises the change notification only on an actual change, so repeated equal
                // values do not refresh the UI.
                if (_noDataFound != value)
                {
                    _noDataFound = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Subscribe to messages of type <see cref="AddActActionMessage"/>.
        /// </summary>
        /// <param name="messagingService">A reference to the messenging service.</param>
        protected void SubscribeToMessageService(IMessagingService messagingService)
        {
            // RefreshActs is registered with this instance as subscriber key, which is what the
            // matching unsubscribe removes.
            messagingService.Subscribe<AddActActionMessage>(this, RefreshActs);
        }

        /// <summary>
        /// Unsubscribe to messages of type <see cref="AddActActionMessage"/>.
        /// </summary>
        /// <param name="messagingService">A reference to the messaging service.</param>
        protected void UnsubscribeFromMessageService(IMessagingService messagingService)
        {
            // Called from Dispose so a disposed overview no longer reloads when an act is added.
            messagingService.Unsubscribe<AddActActionMessage>(this);
        }

        /// <summary>
        /// Refresh acts list on message.
        /// </summary>
        /// <param name="sender">object that sends the message.</param>
        /// <param name="message">the <see cref="AddActActionMessage"/>.</param>
        private async void RefreshActs(object sender, AddActActionMessage message)
        {
            await RetrieveDataAsync();
        }
    }
}
