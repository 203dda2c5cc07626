/*
 * Holds the message actions that both WhatsNew handlers share, along with the pager they read
 * from. Each action builds an object reference for the message and gets a service caller from a
 * repository function. It runs the caller and hands the server's copy to the abstract
 * RefreshWhatsNewMessages. Each subclass decides which local copy gets that result, through
 * UpdateWhatsNewMessageProperties. The toggle commands pick the action from the message's current
 * flag.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models {
    public abstract class WhatsNewBaseHandler : Notifier {
        private Mobile.Core.Data.IPager<System.Collections.Generic.IEnumerable<Publics.Models.IWhatsNewMessage>> _whatsNewMessageServiceCaller;

        /// <summary>
        /// Subclasses must assign this before any lookup. The attachment handler sets it in its
        /// constructor, and the overview handler sets it through SetWhatsNewMessageServiceCaller.
        /// </summary>
        public Mobile.Core.Data.IPager<System.Collections.Generic.IEnumerable<Publics.Models.IWhatsNewMessage>> WhatsNewMessageServiceCaller {
            get => _whatsNewMessageServiceCaller;
            set => _whatsNewMessageServiceCaller = value;
        }

        /// <summary>
        /// Resolved from the service locator on each access, not cached.
        /// </summary>
        private IResourceService ResourceService => Core.ServiceLocator.Default.GetService<IResourceService>();

        private async Task WhatsNewUpdateMessageAsync(Func<HiXObjectReference, IServiceCaller<IWhatsNewMessage>> updateFunction,
                                                      IWhatsNewMessage whatsNewMessage) {
            // The class identifier is written here as a literal whose text matches
            // ClassIds.WhatsNewMessage, paired with the message's WhatsNewId.
            HiXObjectReference whatsNewMessageReference = new HiXObjectReference("WHATSNEW_WHATSNEW", whatsNewMessage.WhatsNewId);
            var unapproveCaller = updateFunction.Invoke(whatsNewMessageReference);

            // A null caller from the repository function skips both the request and the refresh.
            if (unapproveCaller != null) {
                var whatsNewMessageItemMessage = (await unapproveCaller.ExecuteAsync()).Result;
                RefreshWhatsNewMessages(whatsNewMessageItemMessage);
            }
        }

        /// <summary>
        /// A null message is ignored; otherwise the current Approved flag picks approve or
        /// unapprove.
        /// </summary>
        public async Task MarkAsApprovedCommandExecuteAsync(IWhatsNewMessage whatsNewMessage) {
            if (whatsNewMessage == null) {
                return;
            }
            if (!whatsNewMessage.Approved) {
                await MarkWhatsNewMessageAsApprovedAsync(whatsNewMessage);
            } else {
                await MarkWhatsNewMessageAsUnapprovedAsync(whatsNewMessage);
            }
        }

        /// <summary>
        /// A null message is ignored; otherwise the current FollowUp flag picks set or remove.
        /// </summary>
        public async Task MarkAsFollowUpCommandExecuteAsync(IWhatsNewMessage whatsNewMessage) {
            if (whatsNewMessage == null) {
                return;
            }
            if (!whatsNewMessage.FollowUp) {
                await UpdateMessageSetFollowUpMarkAsync(whatsNewMessage);
            } else {
                await UpdateMessageRemoveFollowUpMarkAsync(whatsNewMessage);
            }
        }

        public async Task MarkWhatsNewMessageAsApprovedAsync(IWhatsNewMessage whatsNewMessage) {
            await WhatsNewUpdateMessageAsync(WhatsNewRepository.Instance.UpdateMessageMarkAsApproved, whatsNewMessage);
        }

        public async Task MarkWhatsNewMessageAsUnapprovedAsync(IWhatsNewMessage whatsNewMessage) {
            await WhatsNewUpdateMessageAsync(WhatsNewRepository.Instance.UpdateMessageMarkAsUnapproved, whatsNewMessage);
        }

        public async Task MarkWhatsNewMessageAsReadAsync(IWhatsNewMessage whatsNewMessage) {
            // Already-read messages send no request. Setting Read before the await also makes a
            // repeated call skip the request.
            if (!whatsNewMessage.Read) {
                //Make sure the item is marked as read immediatly
                whatsNewMessage.Read = true;
                await WhatsNewUpdateMessageAsync(WhatsNewRepository.Instance.UpdateMessageMarkAsRead, whatsNewMessage);
            }
        }

        public abstract void RefreshWhatsNewMessages(IWhatsNewMessage whatsNewMessage);

        protected async Task UpdateMessageSetFollowUpMarkAsync(IWhatsNewMessage whatsNewMessage) {
            await WhatsNewUpdateMessageAsync(WhatsNewRepository.Instance.UpdateMessageSetFollowUpMark, whatsNewMessage);
        }

        protected async Task UpdateMessageRemoveFollowUpMarkAsync(IWhatsNewMessage whatsNewMessage) {
            await WhatsNewUpdateMessageAsync(WhatsNewRepository.Instance.UpdateMessageRemoveFollowUpMark, whatsNewMessage);
        }

        public string GetWhatsNewResourceText(string key) {
            return ResourceService.GetResource("WhatsNew", key);
        }

        /// <summary>
        /// Copies only the four status fields; content fields of the local copy stay as they were.
        /// </summary>
        protected void UpdateWhatsNewMessageProperties(IWhatsNewMessage currentWhatsNewMessage, IWhatsNewMessage newWhatsNewMessage) {
            currentWhatsNewMessage.Approved = newWhatsNewMessage.Approved;
            currentWhatsNewMessage.FollowUp = newWhatsNewMessage.FollowUp;
            currentWhatsNewMessage.Read = newWhatsNewMessage.Read;
            currentWhatsNewMessage.ItemActions = newWhatsNewMessage.ItemActions;
        }
    }
}
