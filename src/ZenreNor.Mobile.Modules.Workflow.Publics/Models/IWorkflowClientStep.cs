using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents the strucure of a client step of a workflow.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ICanBeValidated" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IObjectModel" />
    public interface IWorkflowClientStep : IObjectModel
    {
        /// <summary>
        /// One entry per element, each with the activity and parameters that apply to it.
        /// </summary>
        IEnumerable<IWorkflowElementProcessData> ElementProcessData { get; }
    }
}
