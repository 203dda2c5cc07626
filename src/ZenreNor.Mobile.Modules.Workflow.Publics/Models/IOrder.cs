using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an Order
    /// A value of this type is also validatable because the object reference value is validatable.
    /// </summary>
    public interface IOrder : IObjectModel
    {
        /// <summary>
        /// References point to related objects and are resolved elsewhere, not held as loaded
        /// models.
        /// </summary>
        HiXObjectReference DefinitionId { get; }
        HiXObjectReference PatientId { get; }
        HiXObjectReference LinkedObjectId { get; }
        HiXObjectReference StateId { get; }
        HiXObjectReference CurrentTransitionId { get; }
        string FullDescription { get; }
        string Name { get; }
        string LastErrorMessage { get; }
        /// <summary>
        /// Completion is kept apart from StateId, so callers need not read the state.
        /// </summary>
        bool IsCompleted { get; }

        /// <summary>
        /// Steps should be initialized before their activity flags are read.
        /// </summary>
        IEnumerable<IOrderStep> Steps { get; }
    }
}
