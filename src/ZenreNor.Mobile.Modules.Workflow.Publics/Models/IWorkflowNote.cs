using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a WorkflowNote.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ICanBeValidated" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IObjectModel" />
    public interface IWorkflowNote : IObjectModel
    {
        /// <summary>
        /// Gets the type of the workflow note.
        /// </summary>
        IWorkflowNoteType WorkflowNoteType { get; }

        /// <summary>
        /// Gets the text of the workflow note.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Gets the description of note type of the note type.
        /// 
        /// HACK: As this information was otherwise impossible to get at, this has been added as workaround.
        /// </summary>
        string NoteTypeDescription { get; }
    }
}
