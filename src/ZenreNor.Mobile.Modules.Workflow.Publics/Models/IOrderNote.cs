using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an OrderNote.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ICanBeValidated" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IObjectModel" />
    public interface IOrderNote : IObjectModel
    {
        /// <summary>
        /// Gets the text of the order note.
        /// </summary>
        string Text { get; }
    }
}
