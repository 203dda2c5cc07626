/*
 * Drives the WhatsNew overview list. A filter, created in the constructor, decides whether
 * messages can be fetched. It also supplies the arguments for a new pager covering the last 30
 * days. Server results from the base actions are copied onto the matching entry in that pager's
 * DataSource. A bulk toggle approves or unapproves a selection. The loaded messages are grouped by
 * date, newest first, for display.
 */
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models {
    public class WhatsNewOverviewHandler : WhatsNewBaseHandler {
        private WhatsNewFilter _filter;

        public WhatsNewOverviewHandler() {
            // Ensures Filter is never null right after construction; the setter also raises the
            // change.
            Filter = new WhatsNewFilter();
        }

        public WhatsNewFilter Filter {
            get => _filter;
            set {
                _filter = value;
                RaisePropertyChanged(nameof(Filter));
            }
        }

        protected INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        public override void RefreshWhatsNewMessages(IWhatsNewMessage updatedWhatsNewMessage) {
            if (updatedWhatsNewMessage == null) {
                return;
            }
            // The entry is found through IndexOf, so the server copy must compare equal to the
            // listed one; if it is absent, nothing changes.
            int index = WhatsNewMessageServiceCaller.DataSource.IndexOf(updatedWhatsNewMessage);
            if (index < 0) {
                return; //The message got already removed from the list.
            }
            IWhatsNewMessage oldWhatsNewMessages = (IWhatsNewMessage)WhatsNewMessageServiceCaller.DataSource[index];
            if (oldWhatsNewMessages == null) {
                return;
            }
            UpdateWhatsNewMessageProperties(oldWhatsNewMessages, updatedWhatsNewMessage);
        }

        /// <summary>
        /// All three filter parts are required: a clinical or policlinical code, at least one
        /// physician and at least one source. This guards SetWhatsNewMessageServiceCaller, which
        /// dereferences the code.
        /// </summary>
        public bool CanRetrieveMyMessages() {
            if (Filter.SelectedClinicalPoliclinicalCode == null) {
                return false;
            }
            if (Filter.Physicians == null || !Filter.Physicians.Any()) {
                return false;
            }
            if (Filter.WhatsNewSources == null || !Filter.WhatsNewSources.Any()) {
                return false;
            }
            return true;
        }

        public async Task ToggleApprovedStateAsync(IEnumerable<WhatsNewMessage> selectedWhatsNewMessagesMessages) {
            var messages = new List<Task>();

            // True when any selected message is unapproved. For example, with one approved and one
            // unapproved message, only the second is approved. Only when every message is already
            // approved are they all unapproved.
            bool allMessagesApproved = selectedWhatsNewMessagesMessages.Any(message => !message.Approved);
            foreach (var whatsNewMessage in selectedWhatsNewMessagesMessages) {
                if (!allMessagesApproved && whatsNewMessage.Approved) {
                    messages.Add(MarkWhatsNewMessageAsUnapprovedAsync(whatsNewMessage));
                } else if (!whatsNewMessage.Approved) {
                    messages.Add(MarkWhatsNewMessageAsApprovedAsync(whatsNewMessage));
                }
            }
            // The requests run at the same time; each result is refreshed into the list by
            // RefreshWhatsNewMessages.
            await Task.WhenAll(messages);
        }

        public void SetWhatsNewMessageServiceCaller() {
            // The window runs from 30 days before now up to now, using local time.
            DateTime minDate = DateTime.Now.AddDays(-30);
            DateTime maxDate = DateTime.Now;
            var physicians = Filter.GetPhysiciansAsHiXCollectionReference();
            var whatsNewsourceCodeTable = Filter.GetSelectedWhatsNewSourcesAsHiXCollectionReference();
            var clinicalpolicinic = Filter.SelectedClinicalPoliclinicalCode.ObjectId;
            bool filterOnUnapproved = Filter.OnlyUnapproved;

            // Replaces the previous pager, so earlier loaded data is no longer referenced by this
            // handler.
            WhatsNewMessageServiceCaller = WhatsNewRepository.Instance.GetMyMessages(minDate, maxDate, physicians, whatsNewsourceCodeTable, clinicalpolicinic, filterOnUnapproved).AsPager();
        }

        public ObservableCollection<ObservableGrouping<DateTime, IWhatsNewMessage>> CreateGroupedWhatsNewMessages(IEnumerable<IObjectModel> whatsNewMessages) {
            // Grouping uses the full ObjectDate value, so messages whose times differ fall into
            // separate groups. GroupBy keeps the order of the sorted input, so groups come out
            // newest first.
            var whatsNewMessagesCollection = whatsNewMessages.Cast<IWhatsNewMessage>().OrderByDescending(message => message.ObjectDate);
            var groupedWhatsNewMessages = whatsNewMessagesCollection.GroupBy(message => message.ObjectDate, (date, children) => ObservableGrouping.For(date, children));
            return new ObservableCollection<ObservableGrouping<DateTime, IWhatsNewMessage>>(groupedWhatsNewMessages);
        }
    }
}
