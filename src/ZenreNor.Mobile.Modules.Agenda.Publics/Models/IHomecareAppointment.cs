using System;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
    /// <summary>
    /// Homecare appointment slot; the check-in and check-out flags describe separate states and are
    /// read only.
    /// </summary>
    public interface IHomecareAppointment : IAppointmentSlot
    {
        bool HasNotCheckedInOrCheckedOut { get; }

        bool HasCheckedInNotCheckedOut { get; }

        bool HasCheckedInAndCheckedOut { get; }

        /// <summary>
        /// Settable, unlike the other flags here, so the client can change it locally.
        /// </summary>
        bool HasTransferal { get; set; }

        bool IsNotComplete { get; }

        bool IsComplete { get; }

        string PractitionerId { get; }

        /// <summary>
        /// Nullable: null means not known, which is different from false.
        /// </summary>
        bool? RegisterCancelReason { get; }

        DateTime Date { get; }

        /// <remarks>
        /// Mapped to 'type' in the entity AppointmentInfoType, the possible values/types for this property are defined in AppointmentTypeConstants class.
        /// </remarks>
        string AppointmentType { get; }

        /// <remarks>
        /// This is a description used when creating non client activities.
        /// This string is needed because it is used to determine where an appointment is placed in the calendar.
        /// The memo cannot be used for this because it can be an empty string or a string that cannot be used to determine the placement.
        /// </remarks>
        string Description { get; }

        string Memo { get; }

        DateTime StartDateTime { get; }

        DateTime EndDateTime { get; }

        /// <summary>
        /// Duration is a separate value and is not shown here to be derived from StartDateTime and
        /// EndDateTime.
        /// </summary>
        int Duration { get; }

        /// <summary>
        /// Kept as a raw object id string rather than a HiXObjectReference.
        /// </summary>
        string MutationReasonObjectId { get; }

        /// <remarks>
        /// When the appointment is CompletedOffline it was created offline and does not exist at the back-end.
        /// When the appointment is UncompletedOffline it was already available form the back-end.
        /// </remarks>
        bool IsCreatedOffline { get; }
    }
}
