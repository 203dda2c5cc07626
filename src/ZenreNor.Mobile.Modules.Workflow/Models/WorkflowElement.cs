/*
 * Wraps a workflow element and adds no typed accessors. Its fields are reached only through the
 * base model.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    public class WorkflowElement : ObjectModel, IWorkflowElement
    {
        public WorkflowElement(ExchangeObject dataSource) : base(dataSource) { }
    }
}
