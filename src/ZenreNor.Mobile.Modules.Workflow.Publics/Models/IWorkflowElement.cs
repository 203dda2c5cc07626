using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an element of a workflow client step; its fields are reached through the ObjectModel indexer.
    /// </summary>
    public interface IWorkflowElement : IObjectModel
    {
    }
}
