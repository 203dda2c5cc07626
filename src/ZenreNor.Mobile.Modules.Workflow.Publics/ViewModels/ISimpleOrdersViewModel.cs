/*
 * Lets callers read the selected simple order items, check whether any are selected, and run
 * validation returning a ValidationResult.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels
{
    public interface ISimpleOrdersViewModel
    {
        List<SimpleOrderItem> GetSelectedSimpleOrderItems();

        bool HasSimpleOrderItemsSelected();

        ValidationResult Validate();
    }
}
