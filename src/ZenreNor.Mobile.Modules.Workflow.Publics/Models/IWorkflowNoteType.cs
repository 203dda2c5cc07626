using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a WorkflowNoteType.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ICanBeValidated" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IObjectModel" />
    public interface IWorkflowNoteType : IObjectModel
    {
        /// <summary>
        /// Gets the description of the workflow note type.
        /// 
        /// HACK: As this information was otherwise impossible to get at, this has been added as workaround.
        /// </summary>
        string Description { get; }
    }
}
