using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an Order in combination with a repetition.
    /// A value of this type is also validatable because the object reference value is validatable.
    /// </summary>
    public interface IOrderWithRepetition : IObjectModel
    {
        /// <summary>
        /// Both ids are settable so they can be filled in after creation.
        /// </summary>
        HiXObjectReference ObjectId { get; set; }
        string OrderId { get; set; }
        IObjectModel Repetition { get; }
        DateTime StartDateTime { get; }
        /// <summary>
        /// A virtual order is a repetition that does not yet exist as a stored order.
        /// </summary>
        bool IsVirtual { get; }
    }
}
