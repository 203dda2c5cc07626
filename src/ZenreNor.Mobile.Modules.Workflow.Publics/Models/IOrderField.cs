using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an OrderField
    /// A value of this type is also validatable because the object reference value is validatable.
    /// </summary>
    public interface IOrderField : IObjectModel
    {
        bool IsMandatory { get; }

        string Name { get; }

        string Path { get; }

        /// <summary>
        /// Tells how Value must be cast when it is read or posted.
        /// </summary>
        ExchangeFieldValueType Type { get; }

        /// <summary>
        /// Settable, so a change here does not send a change message by itself.
        /// </summary>
        object Value { get; set; }
    }
}
