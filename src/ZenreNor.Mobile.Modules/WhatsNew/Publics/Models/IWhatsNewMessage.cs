using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models.Enums;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Models
{
    /// <summary>
    /// A what's new message: a new result or document of a patient.
    /// </summary>
    public interface IWhatsNewMessage : IObjectModel
    {
        /// <summary>
        /// The date of the object the message is about.
        /// </summary>
        DateTime ObjectDate { get; }

        /// <summary>
        /// The patient number of the patient.
        /// </summary>
        string PatientId { get; }

        /// <summary>
        /// The type of the message.
        /// </summary>
        string WNType { get; }

        /// <summary>
        /// The id of the message.
        /// </summary>
        string WhatsNewId { get; }

        /// <summary>
        /// Whether the message is approved.
        /// </summary>
        bool Approved { get; set; }

        /// <summary>
        /// Whether the message is read.
        /// </summary>
        bool Read { get; set; }

        /// <summary>
        /// Whether the message is marked for follow up.
        /// </summary>
        bool FollowUp { get; set; }

        /// <summary>
        /// The state of the message.
        /// </summary>
        WhatsNewStatus Status { get; }

        /// <summary>
        /// The patient of the message.
        /// </summary>
        IWhatsNewPatient Patient { get; }

        /// <summary>
        /// The source of the message.
        /// </summary>
        IWhatsNewSource WhatsNewSource { get; }

        /// <summary>
        /// The description of the attachment.
        /// </summary>
        string AttachmentDescription { get; set; }

        /// <summary>
        /// The actions on the message (approve, follow up).
        /// </summary>
        List<ItemAction> ItemActions { get; set; }

        /// <summary>
        /// The lab overview shown for a lab message.
        /// </summary>
        IViewViewModelPair LabOverview { get; set; }

        /// <summary>
        /// Whether the message comes from the lab.
        /// </summary>
        bool IsLabMessage { get; }

        /// <summary>
        /// Loads the lab overview of a lab message.
        /// </summary>
        Task InitializeAsync();
    }
}
