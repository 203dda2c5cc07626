/*
 * Lets the user place one order from a configured order definition and keeps its object id in the
 * answer. The command runs ExecuteOrderDefinitionAsync, which refuses when orders are unsupported
 * or an order already exists. Otherwise it places the order for the current patient through
 * ActionLink under an activity indicator. A returned order's id goes into OrderId and is committed
 * to the answer, and the answer is then sent to the repository to fetch a display description.
 * SetGivenAnswer and CommitAnswer copy the id between OrderId and the answer.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public class OrderFunctionalityControlViewModel : BaseControlViewModel<OrderFunctionalityValue>
    {
        /// <summary>
        /// Cached on first read by OrderFunctionalityConfiguration.
        /// </summary>
        private IOrderFunctionalityConfiguration _orderFunctionalityConfiguration;
        public string _orderDescription;

        public HiXObjectReference OrderId { get; private set; }

        public IOrderFunctionalityConfiguration OrderFunctionalityConfiguration
        {
            get
            {
                if (_orderFunctionalityConfiguration == null)
                {
                    _orderFunctionalityConfiguration = GetConfigurationObject<IOrderFunctionalityConfiguration>();
                }

                return _orderFunctionalityConfiguration;
            }
        }

        public IOrderDefinition OrderDefinition
        {
            get { return (IOrderDefinition) OrderFunctionalityConfiguration.OrderDefinition; }
        }

        public Command ExecuteOrderDefinitionCommand { get; set; }

        public override bool IsSupported
        {
            get { return QuestionnaireCriteriaHolder.Instance.SupportsOrderFunctionality; }
        }

        public string OrderDescription
        {
            get { return _orderDescription; }
            set
            {
                _orderDescription = value;
                RaisePropertyChanged(nameof(OrderDescription));
            }
        }

        public OrderFunctionalityControlViewModel()
        {
            // The command parameter is ignored; each run goes through ExecuteOrderDefinitionAsync.
            ExecuteOrderDefinitionCommand = new AsyncCommand(async obj =>
                                                             {
                                                                 await ExecuteOrderDefinitionAsync();
                                                             });
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();

            // An answer loaded with an existing order gets its description at startup. Otherwise
            // the description stays unset until an order is placed.
            if (Answer?.OrderId != null)
            {
                await DetermineOrderDescriptionAsync();
            }
        }

        private async Task ExecuteOrderDefinitionAsync()
        {
            if (!IsSupported)
            {
                return;
            }

            // Each control allows one order: once OrderId is set, a second attempt only shows an
            // alert.
            if (OrderId != null)
            {
                await NavigationService.DisplayAlertAsync(string.Empty, ResourceService.GetResource("DDR", "OrderHasAlreadyBeenCreated"));
                return;
            }

            await PlaceOrderAsync().WithActivityIndicatorAsync(this);
        }

        private async Task PlaceOrderAsync()
        {
            IPatientInfo patientInfo = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;
            IOrder order = await ActionLink.ExecuteAsync<IOrder>("Order/PlaceLegacyOrderAsync", OrderDefinition, patientInfo);

            // A null order changes nothing and shows no message.
            if (order != null)
            {
                OrderId = order.ObjectId;
                // The commit must come before the description lookup, because that lookup is built
                // from Answer, which only now carries the new id.
                CommitAnswer();
                await DetermineOrderDescriptionAsync();
            }
        }

        private async Task DetermineOrderDescriptionAsync()
        {
            ServiceCallResult<string> serviceCallResult = await QuestionnaireRepository.Instance.GetDisplayValueForServiceCaller(Answer).ExecuteAsync();
            OrderDescription = serviceCallResult;
        }

        protected override System.Collections.Generic.List<ItemAction> GetItemActionsSource()
        {
            return new System.Collections.Generic.List<ItemAction>();
        }

        public override bool IsFilledRequiredField()
        {
            // The required check is met only once an order id exists, whether loaded or newly
            // placed.
            return OrderId != null;
        }

        protected override void SetGivenAnswer()
        {
            if (!IsSupported)
            {
                return;
            }
            // If Answer is null here, OrderId becomes null.
            OrderId = Answer?.OrderId;
        }

        protected override void CommitAnswer()
        {
            if (!IsSupported)
            {
                return;
            }
            Answer.OrderId = OrderId;
        }
    }
}
