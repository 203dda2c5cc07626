using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents a possible FlowTransition
    /// A value of this type is also validatable because the object reference value is validatable.
    /// </summary>
    public interface IFlowTransition : IObjectModel
    {
        string Description { get; }
        string GlobalActionCode { get; }
        string RequiredClientCapabilities { get; }
        string IconGuid { get; }
        /// <summary>
        /// Lets a caller hide or disable a transition that this client cannot carry out.
        /// </summary>
        bool IsExecutable { get; }
    }
}
