using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an OrderVariable
    /// A value of this type is also validatable because the object reference value is validatable.
    /// </summary>
    public interface IOrderVariable: IObjectModel
    {
        /// <summary>
        /// Activity that produces this variable; Data stays null until a result is set.
        /// </summary>
        HiXObjectReference ActivityId { get; }
        object Data { get; set; }
    }
}
