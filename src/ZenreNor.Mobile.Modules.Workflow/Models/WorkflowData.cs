/*
 * Wraps the ORDERCOM_WORKFLOW model and exposes its available user flow transitions.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    [Model("ORDERCOM_WORKFLOW")]
    public class WorkflowData : ObjectModel, IWorkflowData
    {
        public WorkflowData(ExchangeObject dataSource) : base(dataSource) { }

        /// <summary>
        /// A direct cast lets null through but throws when the value is not an enumerable.
        /// </summary>
        public IEnumerable<IObjectModel> AvailableUserFlowTransitions => (IEnumerable<IObjectModel>)this["AvailableUserFlowTransitions"].Value;
    }
}
