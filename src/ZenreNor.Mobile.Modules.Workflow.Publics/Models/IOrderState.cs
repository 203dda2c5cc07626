using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an OrderState
    /// A value of this type is also validatable because the object reference value is validatable.
    /// </summary>
    public interface IOrderState : IObjectModel
    {
        /// <summary>
        /// Kept as a string; the shown code fixes no format for it.
        /// </summary>
        string Color { get; }
        string Name { get; }
    }
}
