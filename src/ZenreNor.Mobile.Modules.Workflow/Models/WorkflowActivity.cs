/*
 * Wraps an ExchangeObject registered under the model name ORDERCOM_HANDELNG and reads its plugin
 * type id and parameter object through the base indexer.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    [Model("ORDERCOM_HANDELNG")]
    internal class WorkflowActivity : ObjectModel, IWorkflowActivity
    {
        public WorkflowActivity(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public string PluginTypeId => this["PluginTypeID"].Value as string;
        /// <summary>
        /// Yields null when the ParameterObject value is not an IReadOnlyOrderFields.
        /// </summary>
        public IReadOnlyOrderFields OrderFieldsParameterObject => this["ParameterObject"].Value as IReadOnlyOrderFields;
    }
}
