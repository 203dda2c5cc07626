/*
 * Backs the attachment view, which steps through the pager's shared message list one message at a
 * time. A list index, set from the starting message, moves with clamped previous and next calls.
 * When a page is shown, UpdatePageDataAsync loads its content, pulls further pages once the index
 * nears the loaded end, and marks the message read, all at once. Approve and follow-up commands
 * act on the message in the middle of three holder slots. Server results are copied back into the
 * held or listed copy, and the label texts are then re-raised.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Repositories;
using ZenreNor.Mobile.Core;
using System;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models {
    public class WhatsNewAttachmentViewHandler : WhatsNewBaseHandler {
        /// <summary>
        /// Position in the pager's DataSource; GetPreviousIndex and GetNextIndex move it as well as
        /// return it.
        /// </summary>
        public int CurrentListItemIndex;
        private const int _preloadCount = 2;
        /// <summary>
        /// Slot positions in the holder list: previous is 0 by default, current 1, next 2.
        /// </summary>
        public readonly int PreviousWhatsNewMessageIndex;
        public readonly int CurrentWhatsNewMessageIndex = 1;
        public readonly int NextWhatsNewMessageIndex = 2;
        private List<IWhatsNewMessageHolder> _whatsNewMessageHolders = new List<IWhatsNewMessageHolder>() { new WhatsNewMessageHolder(null), new WhatsNewMessageHolder(null), new WhatsNewMessageHolder(null)};
        /// <summary>
        /// The fallback covers a null slot only; it still indexes slot 1 of whatever list the
        /// setter last assigned.
        /// </summary>
        public IWhatsNewMessageHolder CurrentWhatsnewMessageHolder => _whatsNewMessageHolders[CurrentWhatsNewMessageIndex] ?? new WhatsNewMessageHolder(null);

        public List<IWhatsNewMessageHolder> WhatsNewMessageHolders { get => _whatsNewMessageHolders; set {
                _whatsNewMessageHolders = value;
                RaisePropertyChanged(nameof(WhatsNewMessageHolders));
            }
        }
        /// <summary>
        /// The label offers the opposite of the current state: an unapproved message shows the
        /// mark-as-approved text.
        /// </summary>
        public string ApproveString => !CurrentWhatsnewMessageHolder.WhatsNewMessage.Approved ?
                                       GetWhatsNewResourceText("WhatsNew_MessageAction_MarkAsApproved") :
                                       GetWhatsNewResourceText("WhatsNew_MessageAction_MarkAsUnapproved");
        public string FollowUpString => !CurrentWhatsnewMessageHolder.WhatsNewMessage.FollowUp ?
                                        GetWhatsNewResourceText("WhatsNew_MessageAction_MarkAsFollowUp") :
                                        GetWhatsNewResourceText("WhatsNew_MessageAction_RemoveFollowUpMark");
        public WhatsNewAttachmentViewHandler(IWhatsNewMessage whatsNewMessage, IPager<IEnumerable<IWhatsNewMessage>> whatsNewMessagesServicecaller) {
            WhatsNewMessageServiceCaller = whatsNewMessagesServicecaller;
            // The pager must be assigned first, because the index lookup reads its DataSource.
            CurrentListItemIndex = GetIndexWhatsNewMessage(whatsNewMessage);
        }

        public int GetIndexWhatsNewMessage(IWhatsNewMessage whatsNewMessage) {
            return WhatsNewMessageServiceCaller.DataSource.IndexOf(whatsNewMessage);
        }
        /// <summary>
        /// Clamps at the start: at index 0 it returns 0 and the index stays unchanged.
        /// </summary>
        public int GetPreviousIndex() {
            int potentialIndex = CurrentListItemIndex - 1;
            if (potentialIndex < 0) {
                //Start of list reached.
                return CurrentListItemIndex;
            }
            CurrentListItemIndex = potentialIndex;
            return CurrentListItemIndex;
        }

        /// <summary>
        /// Clamps at the end: with 5 loaded items and index 4, it returns 4 and the index stays
        /// unchanged.
        /// </summary>
        public int GetNextIndex() {
            int potentialIndex = CurrentListItemIndex + 1;
            if (potentialIndex >= WhatsNewMessageServiceCaller.DataSource.Count) {
                //End of list reached.
                return CurrentListItemIndex;
            }
            CurrentListItemIndex = potentialIndex;
            return CurrentListItemIndex;
        }
        private bool ShouldRetrieveMoreWhatsNewMessages() {
            // With PageCount 20 and a preload of 2, only indexes above 18 qualify, so a fetch
            // starts from index 19 on, and only while the pager reports more data.
            bool equalsOrAbovePageCount = CurrentListItemIndex > WhatsNewMessageServiceCaller.PageCount - _preloadCount;
            bool canFetchMoreData = WhatsNewMessageServiceCaller.CanFetchMoreData();
            return equalsOrAbovePageCount && canFetchMoreData;
        }

        /// <summary>
        /// Lab messages load their own content through InitializeAsync; others get an attachment
        /// description from the repository. In both cases paging and the read mark run at the same
        /// time as the load.
        /// </summary>
        public async Task UpdatePageDataAsync(IWhatsNewMessage whatsNewMessage) {
            if (whatsNewMessage.IsLabMessage) {
                await Task.WhenAll(
                    whatsNewMessage.InitializeAsync(),
                    TryRetrieveMoreWhatsNewMessagesAsync(),
                    MarkWhatsNewMessageAsReadAsync(whatsNewMessage)
                );
            } else {
                await Task.WhenAll(
                    SetDescriptionAsync(whatsNewMessage),
                    TryRetrieveMoreWhatsNewMessagesAsync(),
                    MarkWhatsNewMessageAsReadAsync(whatsNewMessage)
                );
            }
        }


        public async Task TryRetrieveMoreWhatsNewMessagesAsync() {
            if (ShouldRetrieveMoreWhatsNewMessages()) {
                await WhatsNewMessageServiceCaller.FetchMoreDataAsync();
            }
        }

        /// <summary>
        /// The server copy is applied to the held or listed message with the same ObjectId, which
        /// need not be the one currently shown.
        /// </summary>
        public override void RefreshWhatsNewMessages(IWhatsNewMessage whatsNewMessage) {
            // The three holder slots are searched before the DataSource, and only entries of
            // message type are matched there. Matching uses the static Equals on ObjectId; when
            // nothing matches, the update is dropped.
            var target = _whatsNewMessageHolders.FirstOrDefault(h => h?.WhatsNewMessage != null && Equals(h.WhatsNewMessage.ObjectId, whatsNewMessage.ObjectId))?.WhatsNewMessage
                         ?? WhatsNewMessageServiceCaller.DataSource.OfType<IWhatsNewMessage>().FirstOrDefault(m => Equals(m.ObjectId, whatsNewMessage.ObjectId));
            if (target != null) {
                UpdateWhatsNewMessageProperties(target, whatsNewMessage);
            }
        }

        public async Task SetDescriptionAsync(IWhatsNewMessage whatsNewMessage) {
            // Overwrites the message's description with whatever the repository returns.
            var description = await WhatsNewRepository.Instance.GetAttachmentDescriptionAsync(whatsNewMessage.ObjectId);
            whatsNewMessage.AttachmentDescription = description;
        }
        public async Task ApproveCommandAync() {
            await MarkAsApprovedCommandExecuteAsync(CurrentWhatsnewMessageHolder.WhatsNewMessage);
            // Raised after the await, so the labels re-read flags that the server round trip has
            // copied back.
            RaiseApprovedAndFollowUpString();
        }
        public async Task FollowUpCommandAync() {
            await MarkAsFollowUpCommandExecuteAsync(CurrentWhatsnewMessageHolder.WhatsNewMessage);
            RaiseApprovedAndFollowUpString();
        }

        public void RaiseApprovedAndFollowUpString() {
            RaisePropertyChanged(nameof(ApproveString));
            RaisePropertyChanged(nameof(FollowUpString));
        }

        public async Task<bool> UpdatePatientAsync(IWhatsNewMessage whatsNewMessage) {
            var current_PatientNumber = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient?.PatientNumber;
            var new_PatientNumber = whatsNewMessage.PatientId;
            // A null current patient counts as a mismatch, so the patient switch goes ahead.
            if (current_PatientNumber?.Equals(new_PatientNumber) ?? false) {
                return true;
            }
            // Authorization is cleared before the new patient is set. When SetPatientAsync fails,
            // the method returns false with the old patient already cleared.
            await ServiceLocator.Default.GetService<IPatientAuthorizationService>().ClearAuthorizationAsync();
            var result = await ServiceLocator.Default.GetService<IPatientAuthorizationService>().SetPatientAsync(whatsNewMessage.Patient);
            if (result) {
                // The title view is refreshed only after a successful switch.
                await ServiceLocator.Default.GetService<IApplicationService>().RefreshTitleViewAsync();
                return true;
            }
            return false;
        }
    }
}
