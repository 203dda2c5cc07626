using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Logging;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Adds state that only this module may set. The module keeps IsInitialized and raises
    /// OnValueChanged for a field.
    /// </summary>
    internal interface IWorkflowOrderFieldInternal : IWorkflowOrderField
    {
        /// <summary>
        /// Event that is raised when a value is changed.
        /// </summary>
        ValueChanged OnValueChanged { get; set; }

        /// <summary>
        /// Whether this workflow field has been initialized.
        /// </summary>
        bool IsInitialized { get; set; }
    }
}
