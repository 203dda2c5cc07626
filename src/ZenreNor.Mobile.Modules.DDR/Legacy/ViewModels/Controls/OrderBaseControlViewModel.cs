/*
 * Base for controls that embed a simple-orders view, obtained through ActionLink for a
 * subclass-supplied order group and the current answer. When order support is enabled, that
 * embedded view model supplies the selected order items on commit. It also drives the
 * required-field check and a final validation step.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public abstract class OrderBaseControlViewModel : BaseControlViewModel<OrderValue>
    {
        public IViewViewModelPair OrderViewViewModelPair { get; protected set; }

        private ISimpleOrdersViewModel SimpleOrdersViewModel
        {
            // The cast runs on each access and relies on InitializeDataAsync having stored a pair
            // whose view model implements ISimpleOrdersViewModel.
            get { return (ISimpleOrdersViewModel) OrderViewViewModelPair.ViewModel; }
        }

        protected abstract ISimpleDefinitionGroup GetOrderGroup();

        public override bool IsSupported
        {
            get { return QuestionnaireCriteriaHolder.Instance.SupportsOrder; }
        }

        protected override List<ItemAction> GetItemActionsSource()
        {
            return new List<ItemAction>();
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            if (IsSupported)
                OrderViewViewModelPair = await ActionLink.ExecuteAsync<IViewViewModelPair>("SimpleOrderItem/GetPlaceSimpleOrdersView", GetOrderGroup(), Answer);
        }

        protected override void CommitAnswer()
        {
            if (IsSupported)
                Answer.SelectedSimpleOrderItems = SimpleOrdersViewModel.GetSelectedSimpleOrderItems();
        }

        public override bool IsFilledRequiredField()
        {
            // When orders are unsupported, the field always counts as filled.
            return !IsSupported || SimpleOrdersViewModel.HasSimpleOrderItemsSelected();
        }

        protected override ValidationResult Validate()
        {
            // Committing first lets both base validation and the order view model see the current
            // selection. Order validation runs only if base validation passed.
            CommitAnswer();
            ValidationResult validationResult = base.Validate();
            return IsSupported && validationResult.IsValid ? SimpleOrdersViewModel.Validate() : validationResult;
        }
    }
}
