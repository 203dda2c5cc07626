using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a WorkflowActivity.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ICanBeValidated" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IObjectModel" />
    public interface IWorkflowActivity : IObjectModel
    {
        /// <summary>
        /// Gets the plugin type id.
        /// </summary>
        /// <value>
        /// The plugin type id, which is used to the find the correct Plugin to be used by the workflow activity
        /// </value>
        string PluginTypeId { get; }

        /// <summary>
        /// Gets the order fields parameter object.
        /// </summary>
        /// <value>
        /// The order fields parameter object.
        /// </value>
        IReadOnlyOrderFields OrderFieldsParameterObject { get; }
    }
}
