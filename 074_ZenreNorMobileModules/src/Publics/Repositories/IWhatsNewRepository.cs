using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories
{
    /// <summary>
    /// The user's what's new messages and their marks.
    /// </summary>
    public interface IWhatsNewRepository : IRepository
    {
        /// <summary>
        /// Gets the user's messages in a period that match the filter.
        /// </summary>
        IServiceCaller<IEnumerable<IWhatsNewMessage>> GetMyMessages(DateTime fromDate, DateTime toDate, HiXCollectionReference physicianIds, HiXCollectionReference whatsNewSourceIds, HiXObjectReference clinicalPoliclinicalCode, bool onlyUnapproved);

        /// <summary>
        /// Marks a message as approved.
        /// </summary>
        IServiceCaller<IWhatsNewMessage> UpdateMessageMarkAsApproved(HiXObjectReference whatsNewId);

        /// <summary>
        /// Marks a message as not approved.
        /// </summary>
        IServiceCaller<IWhatsNewMessage> UpdateMessageMarkAsUnapproved(HiXObjectReference whatsNewId);

        /// <summary>
        /// Marks a message as read.
        /// </summary>
        IServiceCaller<IWhatsNewMessage> UpdateMessageMarkAsRead(HiXObjectReference whatsNewId);

        /// <summary>
        /// Marks a message for follow up.
        /// </summary>
        IServiceCaller<IWhatsNewMessage> UpdateMessageSetFollowUpMark(HiXObjectReference whatsNewId);

        /// <summary>
        /// Removes the follow up mark of a message.
        /// </summary>
        IServiceCaller<IWhatsNewMessage> UpdateMessageRemoveFollowUpMark(HiXObjectReference whatsNewId);

        /// <summary>
        /// Reads the description of a message's attachment.
        /// </summary>
        Task<string> GetAttachmentDescriptionAsync(HiXObjectReference whatsNewId);
    }
}
