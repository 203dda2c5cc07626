using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Represent a WorkflowOrderField with a setting
    /// </summary>
    internal interface ISettingLinkedObjectField : IWorkflowOrderField
    {
        /// <summary>
        /// Reinitializes the WorkflowOrderfield
        /// </summary>
        /// <param name="setting">a IObjectModel Linked to the Workflow order</param>
        /// <param name="workflow">the workflow</param>
        /// <returns>returns true if any value has changed.</returns>
        Task<bool> ReinitializeVisibility(IObjectModel setting, IWorkflow workflow = null);
    }
}
