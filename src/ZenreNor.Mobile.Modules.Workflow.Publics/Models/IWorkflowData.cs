/*
 * Exposes the user flow transitions available in workflow data as generic object models.
 */
using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    public interface IWorkflowData : IObjectModel
    {
        IEnumerable<IObjectModel> AvailableUserFlowTransitions { get; }
    }
}
