using System;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;

using HiXObjectReference = ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
    /// <summary>
    /// View model for the order read-only view.
    /// </summary>
    public class ReadOnlyOrderViewModel : ObjectViewModel<IOrder>
    {
        /// <summary>
        /// Gets the read-only order that is currently loaded in this view model.
        /// </summary>
        private ReadOnlyOrder Order
        {
            // Null when the loaded object is not a ReadOnlyOrder or nothing has been loaded yet,
            // so callers use null-conditional access or run only after InitializeDataAsync.
            get { return CurrentObject as ReadOnlyOrder; }
        }

        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        private string ViewName
        {
            get { return ApplicationInfo.ApplicationViewFolder + "ReadOnlyOrderView"; }
        }

        /// <summary>
        /// Gets the Id of the order.
        /// </summary>
        private readonly HiXObjectReference _orderId;

        /// <summary>
        /// Indicates whether the transition commands should be shown.
        /// </summary>
        private readonly bool _showTransitionCommands;

        /// <summary>
        /// Gets or sets whether the current server context supports dynamic order processing.
        /// </summary>
        private bool _isDynamicOrderProcessingSupported;

        /// <summary>
        /// Gets the patient for which this order is.
        /// </summary>
        public IPatientInfo Patient { get; internal set; }

        /// <summary>
        /// Gets whether the order fields contain any field concerning a StartDate or StartTime.
        /// </summary>
        public bool OrderFieldsContainsStartDateTime { get; private set; }

        /// <summary>
        /// Gets the Comment field of the order.
        /// </summary>
        public IWorkflowOrderField CommentOrderField { get; private set; }

        /// <summary>
        /// Gets the supported order fields.
        /// </summary>
        public List<IWorkflowOrderField> SupportedOrderFields
        {
            get
            {
                // A new list is built on every read, and fields of type SystemCapability are
                // always left out of what the view binds to.
                return _orderFields.Where(orderField => orderField.OrderFieldType != OrderFieldTypes.SystemCapability).ToList();
            }
        }

        /// <summary>
        /// Gets the order fields.
        /// </summary>
        private readonly List<IWorkflowOrderField> _orderFields = new List<IWorkflowOrderField>();

        /// <summary>
        /// Gets the command of the first transition.
        /// </summary>
        public ICommand FirstTransitionCommand { get; private set; }

        /// <summary>
        /// Gets the first transition description.
        /// </summary>
        public string FirstTransitionDescription { get; private set; }

        /// <summary>
        /// Gets the icon of the first transition.
        /// </summary>
        public ImageValue FirstTransitionIcon { get; private set; }

        /// <summary>
        /// Gets the command of the second transition.
        /// </summary>
        public ICommand SecondTransitionCommand { get; private set; }

        /// <summary>
        /// Gets the second transition description.
        /// </summary>
        public string SecondTransitionDescription { get; private set; }

        /// <summary>
        /// Gets the icon of the second transition.
        /// </summary>
        public ImageValue SecondTransitionIcon { get; private set; }

        /// <summary>
        /// Gets the other transitions.
        /// </summary>
        public List<ItemAction> OtherTransitions { get; private set; }

        /// <summary>
        /// Is the bottom bar visible?
        /// </summary>
        public bool IsBottomBarVisible
        {
            get
            {
                // All three must hold: the caller asked for transitions, the server supports
                // dynamic order processing, and at least one executable transition produced a
                // first command.
                return _showTransitionCommands && _isDynamicOrderProcessingSupported && FirstTransitionCommand != null;
            }
        }

        /// <summary>
        /// Gets the navigate to patient dossier command or null if the command cannot be executed.
        /// </summary>
        public ICommand NavigateToPatientDossierCommand { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyOrderViewModel"/> class.
        /// </summary>
        /// <param name="orderId"><see cref="HiXObjectReference"/> to the order.</param>
        /// <param name="patient">The patient for whom this order is.</param>
        /// <param name="showTransitionCommands">Indicates whether the transition commands should be shown.</param>
        /// <param name="showNavigateToPatientDossierCommand">Indicates whether the Navigate To Patient Dossier command should be shown.</param>
        public ReadOnlyOrderViewModel(HiXObjectReference orderId, IPatientInfo patient, bool showTransitionCommands, bool showNavigateToPatientDossierCommand)
        {
            Mode = ViewModelMode.ReadOnly;
            Patient = patient;
            if (showNavigateToPatientDossierCommand)
            {
                // Left null when not requested, so the view can hide the action by checking for
                // null.
                NavigateToPatientDossierCommand = new AsyncCommand(_ => NavigateToPatientDossierAsync());
            }
            _orderId = orderId;
            _showTransitionCommands = showTransitionCommands;
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // The order must be loaded before the fields and transitions are built, because both
            // read from Order.
            CurrentObject = await OrderRepository.Instance.GetOrderAsync(_orderId, ViewName);
            InitializeOrderFields();
            if (_showTransitionCommands)
            {
                // The server capability is only queried when transitions are wanted, so
                // _isDynamicOrderProcessingSupported stays false otherwise.
                _isDynamicOrderProcessingSupported = await OrderRepository.Instance.IsDynamicOrderProcessingSupported();
                if (_isDynamicOrderProcessingSupported)
                {
                    await InitializeTransitionCommands();
                }
            }
            // Raised once at the end because IsBottomBarVisible depends on values set by the
            // awaited steps above.
            RaisePropertyChanged(nameof(IsBottomBarVisible));
        }

        /// <summary>
        /// Pushes the default page for the patient as a modal page.
        /// </summary>
        private async Task NavigateToPatientDossierAsync()
        {
            // The navigation service is read before the await, so the push uses the service that
            // was current when the command started.
            var navigationService = NavigationService;
            var pageViewModel = await ServiceLocator.Default.GetService<IApplicationService>().GetDefaultPageAsync(Patient);
            await navigationService.PushModalAsync(pageViewModel, true);
        }

        /// <summary>
        /// Initializes the order fields and puts the fields for the pretty print in the Fields list.
        /// </summary>
        private void InitializeOrderFields()
        {
            var fields = Order?.Definition?.OrderFieldActivity?.OrderFieldsParameterObject?.Fields;
            if (fields != null)
            {
                foreach (IObjectModel model in fields)
                {
                    // Each field is converted against the loaded order; the switch below reads
                    // FieldName without a null check, so the conversion is expected to return a
                    // field.
                    IWorkflowOrderField orderField = ReadOnlyOrderFields.ConvertExchangeObjectToWorkflowOrderField(model.DataSource as ExchangeObject, Order);

                    // If the order field is a comment it should not be added to the list of order fields.
                    switch (orderField.FieldName)
                    {
                        // "Opmerking" is kept apart as CommentOrderField and never added to
                        // _orderFields; if several appear, the last one wins.
                        case "Opmerking": // Comment fields get special treatment in the UI
                            CommentOrderField = orderField;
                            RaisePropertyChanged(nameof(CommentOrderField));
                            break;
                        default:
                            _orderFields.Add(orderField);
                            switch (orderField.FieldName)
                            {
                                case "StartDatum":
                                case "StartTijd":
                                case "StartDatumTijd":
                                    // Set to true only, never back to false; one matching start
                                    // field is enough.
                                    OrderFieldsContainsStartDateTime = true;
                                    break;
                            }
                            break;
                    }
                }
                // Process "Setting" field of WPK order to be able to find the ObjectId of the wpk-setting.
                if (_orderFields.Any(orderField => orderField.FieldName == "Setting"))
                {
                    // The "Setting" field is replaced by a linked-object field only when its value
                    // is an object model with a non-void ObjectId.
                    IObjectModel settingsObject = Order["Setting"].Value as IObjectModel;
                    if (settingsObject != null && !settingsObject.ObjectId.IsVoid)
                    {
                        IWorkflowOrderField field = new WorkflowOrderReadOnlySettingLinkedObjectField(settingsObject);
                        string value = Order["DisplayValueSettingLinkedObject"].Value as string;

                        field.SetValueAsString(value);
                        // The added field comes after all converted fields, so it shows last in
                        // SupportedOrderFields.
                        _orderFields.Add(field);
                    }
                }
                // Raised only when the definition has fields; with no fields the list stays empty
                // and no change is raised.
                RaisePropertyChanged(nameof(SupportedOrderFields));
            }
        }

        /// <summary>
        /// Initializes the commands for the transitions.
        /// </summary>
        private async Task InitializeTransitionCommands()
        {
            var flowTransitions = Order?.AvailableUserFlowTransitions;
            // Any() is called on the result of a null-conditional chain, so an order without a
            // transitions list throws here instead of skipping.
            if (flowTransitions.Any())
            {
                var executableUserFlowTransitions = flowTransitions.Where(transition => transition.IsExecutable).ToList();
                // Order counts: index 0 fills the first bottom-bar slot, 1 the second, and any
                // further ones go to OtherTransitions. With 4 executable transitions, 2 land in
                // OtherTransitions.
                for (int actionClickCounter = 0; actionClickCounter < executableUserFlowTransitions.Count; actionClickCounter++)
                {
                    var transition = executableUserFlowTransitions[actionClickCounter];
                    // A new local is captured in each pass, so each command runs its own
                    // transition and not the last one.
                    var associatedCommand = new AsyncCommand(async o => await DoTransitionAsync(transition).WithActivityIndicatorAsync(this));
                    switch (actionClickCounter)
                    {
                        case 0:
                            FirstTransitionCommand = associatedCommand;
                            // Put description in the command bar footer.
                            FirstTransitionDescription = transition.Description;
                            FirstTransitionIcon =
                                string.IsNullOrEmpty(transition.IconGuid) ?
                                    null :
                                    await GetIconForTransition(transition.IconGuid);
                            RaisePropertyChanged(nameof(FirstTransitionCommand));
                            RaisePropertyChanged(nameof(FirstTransitionDescription));
                            RaisePropertyChanged(nameof(FirstTransitionIcon));
                            break;
                        case 1:
                            SecondTransitionCommand = associatedCommand;
                            // Put description in the command bar footer.
                            SecondTransitionDescription = transition.Description;
                            SecondTransitionIcon =
                                string.IsNullOrEmpty(transition.IconGuid) ?
                                    null :
                                    await GetIconForTransition(transition.IconGuid);
                            RaisePropertyChanged(nameof(SecondTransitionCommand));
                            RaisePropertyChanged(nameof(SecondTransitionDescription));
                            RaisePropertyChanged(nameof(SecondTransitionIcon));
                            break;
                        default:
                            // Append the rest of the transitions to the other list.
                            if (OtherTransitions == null)
                            {
                                // Created lazily, so OtherTransitions stays null when there are
                                // two or fewer executable transitions.
                                OtherTransitions = new List<ItemAction>();
                            }
                            OtherTransitions.Add(new ItemAction(transition.Description, associatedCommand.Execute));
                            RaisePropertyChanged(nameof(OtherTransitions));
                            break;
                    }
                    RaisePropertyChanged(nameof(IsBottomBarVisible));
                }
            }
        }

        /// <summary>
        /// Retrieves the command icon ImageValue for the given command.
        /// </summary>
        /// <param name="iconGuid">The icon guid.</param>
        /// <returns>A task containing the ImageValue.</returns>
        private async Task<ImageValue> GetIconForTransition(string iconGuid)
        {
            // Icons for transitions are always fetched at the Medium style.
            ImageOptions imageOptions = new ImageOptions(ImageStyle.Medium);
            var imageService = ServiceLocator.Default.GetService<IImageService>();
            return await imageService.GetImageFromGuidAsync(iconGuid, imageOptions, true);
        }

        /// <summary>
        /// Performs a transition.
        /// </summary>
        /// <param name="transition">The transition to perform.</param>
        /// <returns>An awaitable task.</returns>
        private async Task DoTransitionAsync(IFlowTransition transition)
        {
            var intersectedCapabilities = CapabilityUtility.IntersectWithSupportedCapabilities(transition.RequiredClientCapabilities);
            // Only the capabilities this client supports are sent along with the transition.
            var data = await ActionLink.ExecuteAsync<IWorkflowProcessData>("Order/DoTransitionAsync", Order.ObjectId, transition, intersectedCapabilities);
            // A null result leaves the view open; only a returned process data commits and closes.
            if (data != null)
            {
                await CommitAndCloseAsync();
            }
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            // The view returns true on commit, so the caller can see that the order changed and
            // refresh.
            return true;
        }

        /// <inheritdoc />
        protected override object DetermineDiscardResult()
        {
            return false;
        }
    }
}
