using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an OrderTask.
    /// A value of this type is also validatable because the object reference value is validatable.
    /// </summary>
    public interface IOrderTask : IObjectModel
    {
        /// <summary>
        /// The id in the DDR.
        /// </summary>
        HiXObjectReference OrderId { get; }
        /// <summary>
        /// The id of the patient that is related to the <see cref="OrderId"/>.
        /// </summary>
        HiXObjectReference PatientId { get; }
    }
}
