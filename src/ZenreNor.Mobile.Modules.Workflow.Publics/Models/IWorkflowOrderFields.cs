using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an OrderFields.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ICanBeValidated" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IObjectModel" />
    public interface IWorkflowOrderFields : IObjectModel
    {
        /// <summary>
        /// Gets all fields describing the order after workflow completion.
        /// </summary>
        IEnumerable<IWorkflowOrderField> Fields { get; }

        /// <summary>
        /// Gets the visible fields.
        /// </summary>
        ObservableCollection<IWorkflowOrderField> VisibleFields { get; }

        /// <summary>
        /// Invalidates the visible fields.
        /// </summary>
        void InvalidateVisibleFields();
    }
}
