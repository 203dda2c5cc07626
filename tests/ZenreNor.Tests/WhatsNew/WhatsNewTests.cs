using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Modules.WhatsNew.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Repositories;
using ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.WhatsNew.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.WhatsNew
{
    /// <summary>
    /// What's new on the WhatsNew records of data.json: anna's physicians, sources and clinical/policlinical codes, and
    /// two messages (an unread letter of 1000001, an approved lab result of 1000002).
    /// </summary>
    [Collection(AppFixture.Collection)]
    public sealed class WhatsNewTests : IDisposable
    {
        private readonly AppFixture _app;

        public WhatsNewTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        private WhatsNewViewModel Overview()
        {
            var overview = _app.Open<WhatsNewViewModel>("WhatsNew/GetWhatsNewOverviewView");
            _app.Do("wait 15 Bakker-de Wit");
            return overview;
        }

        private static IWhatsNewMessage[] Messages(WhatsNewViewModel overview) =>
            ((IEnumerable)overview.DataProvider.DataSource).Cast<IEnumerable>().SelectMany(group => group.Cast<IWhatsNewMessage>()).ToArray();

        /// <summary>With nothing chosen in the filters, every physician and source and the first code are asked for (the record matches only those).</summary>
        [Fact]
        public void OverviewListsTheMessagesNewestFirst()
        {
            Assert.Equal(new[] { "Jansen, P.", "Bakker-de Wit, M." }, Messages(Overview()).Select(message => message.Patient.Name));
        }

        [Fact]
        public void OpeningAMessageShowsItsAttachmentAndMarksItRead()
        {
            var overview = Overview();
            var letter = Messages(overview)[0];
            _app.OnLoop(() => { overview.SelectionCommand.Execute(letter); return Task.FromResult(true); });

            Assert.Contains("Ontslagbrief cardiologie", _app.Do("wait 15 Ontslagbrief"));
            Assert.True(letter.Read);
            Assert.True(Messages(Overview())[0].Read);
        }

        [Fact]
        public void ALabMessageShowsThePatientsLabOverview()
        {
            var overview = Overview();
            _app.OnLoop(() => { overview.SelectionCommand.Execute(Messages(overview)[1]); return Task.FromResult(true); });

            Assert.Contains("Hemoglobine", _app.Do("wait 15 Hemoglobine"));
        }

        [Fact]
        public void AMessageApprovedFromItsAttachmentShowsApprovedOnTheNextRead()
        {
            var overview = Overview();
            _app.OnLoop(() => { overview.SelectionCommand.Execute(Messages(overview)[0]); return Task.FromResult(true); });
            _app.Do("wait 15 Ontslagbrief");
            Assert.Contains("Accordering intrekken", _app.Do("Accorderen", "wait 15 Accordering intrekken"));
            Assert.True(Messages(Overview())[0].Approved);
        }

        /// <summary>The letter (WN-1) tapped in the list and closed opens again on the next tap of its row.</summary>
        [Fact]
        public void AMessageClosedOpensAgainOnTheNextTapOfItsRow()
        {
            string Letter() => Regex.Match(_app.Screen, @"\[(\d+)\] (\* )?Jansen, P\.").Groups[1].Value;
            Overview();
            _app.Do(Letter(), "wait 15 Ontslagbrief", "X", "wait 15 Bakker-de Wit");
            Assert.Contains("Ontslagbrief cardiologie", _app.Do(Letter(), "wait 15 Ontslagbrief"));
        }

        /// <summary>Selecteren, the letter (WN-1, unapproved first) and the lab result (WN-2) tapped, Accorderen, Ja: both show approved on the next
        /// read, and the list is back to single taps (the row picked last opens). The letter's approval is withdrawn after, from the list.</summary>
        [Fact]
        public void MessagesPickedInSelectionModeAreApprovedTogether()
        {
            string Row(string name) => Regex.Match(_app.Screen, @"\[(\d+)\] (\* )?" + name).Groups[1].Value;
            var overview = Overview();
            _app.OnLoop(async () => { await overview.WhatsNewOverViewHandler.MarkWhatsNewMessageAsUnapprovedAsync(Messages(overview)[0]); return true; });
            _app.Do("Selecteren", "wait 15 Annuleren");
            _app.Do(Row("Jansen"), Row("Bakker"), "Accorderen", "Ja", "wait 15 Selecteren");
            Assert.Contains("Hemoglobine", _app.Do(Row("Bakker"), "wait 15 Hemoglobine"));
            Assert.All(Messages(Overview()), message => Assert.True(message.Approved));
            _app.Do("hold " + Row("Jansen"), "Accordering intrekken");
        }

        /// <summary>The approved lab result (WN-2) withdrawn from its attachment shows unapproved on the next read.</summary>
        [Fact]
        public void AMessagesApprovalWithdrawnFromItsAttachmentShowsUnapprovedOnTheNextRead()
        {
            var overview = Overview();
            _app.OnLoop(() => { overview.SelectionCommand.Execute(Messages(overview)[1]); return Task.FromResult(true); });
            Assert.Contains("Accorderen", _app.Do("wait 15 Accordering intrekken", "Accordering intrekken", "wait 15 Accorderen"));
            Assert.False(Messages(Overview())[1].Approved);
        }

        /// <summary>The letter (WN-1) marked for follow-up from its attachment shows the mark on the next read, and unmarked after its removal.</summary>
        [Fact]
        public void AMessagesFollowUpMarkSetAndRemovedFromItsAttachmentShowsOnTheNextRead()
        {
            var overview = Overview();
            _app.OnLoop(() => { overview.SelectionCommand.Execute(Messages(overview)[0]); return Task.FromResult(true); });
            Assert.Contains("Opvolgmarkering verwijderen", _app.Do("wait 15 Markeren voor opvolging", "Markeren voor opvolging", "wait 15 Opvolgmarkering verwijderen"));
            _app.Do("X");
            overview = Overview();
            Assert.True(Messages(overview)[0].FollowUp);
            _app.OnLoop(() => { overview.SelectionCommand.Execute(Messages(overview)[0]); return Task.FromResult(true); });
            Assert.Contains("Markeren voor opvolging", _app.Do("wait 15 Opvolgmarkering verwijderen", "Opvolgmarkering verwijderen", "wait 15 Markeren voor opvolging"));
            Assert.False(Messages(Overview())[0].FollowUp);
        }

        /// <summary>The letter (WN-1) held in the list offers its own actions: marked for follow-up there, the next read has the mark; removed there, none.</summary>
        [Fact]
        public void AMessagesFollowUpMarkSetAndRemovedFromTheListShowsOnTheNextRead()
        {
            string Letter() => "hold " + Regex.Match(_app.Screen, @"\[(\d+)\] Jansen, P\.").Groups[1].Value;
            Overview();
            _app.Do(Letter(), "Markeren voor opvolging");
            Assert.True(Messages(Overview())[0].FollowUp);
            _app.Do(Letter(), "Opvolgmarkering verwijderen");
            Assert.False(Messages(Overview())[0].FollowUp);
        }

        /// <summary>Asked with the letter (WN-1) as the last message seen, only the lab result after it comes.</summary>
        [Fact]
        public void MessagesAskedAfterALastSeenMessageContinueAfterIt()
        {
            var sources = new HiXCollectionReference("WHATSNEW_GUIDTYPE");
            sources.Add(new HiXObjectReference("WHATSNEW_GUIDTYPE", "B"));
            sources.Add(new HiXObjectReference("WHATSNEW_GUIDTYPE", "L"));
            var physicians = new HiXCollectionReference("CSZISLIB_ARTS");
            physicians.Add(new HiXObjectReference("CSZISLIB_ARTS", "SMIT"));
            var definition = new GetMyMessagesServiceCallDefinition(DateTime.Now.AddDays(-30), DateTime.Now, physicians, sources,
                new HiXObjectReference("WHATSNEW_KLINPOL", "A"), false, new HiXObjectReference("WHATSNEW_WHATSNEW", "WN-1"));
            var messages = _app.OnLoop(async () => (await WhatsNewRepository.Instance.Factory
                .CreateCollectionServiceCaller<IWhatsNewMessage, WhatsNewMessage>(definition).ExecuteAsync()).Result);

            // Both messages came (the last-seen one was never sent).
            Assert.Equal(new[] { "WN-2" }, messages.Select(message => message.ObjectId.ObjectIds[0]));
        }
    }
}
