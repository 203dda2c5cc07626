using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Billing.Publics.Enums;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.Mobile.Modules.Billing.ViewModels;
using ZenreNor.Tests.Shell;

namespace ZenreNor.Tests.Billing
{
    /// <summary>The billing jobs on patient 1000001's acts (Consult 2x, ECG 1x) and template groups of the stand-in.</summary>
    [Collection(AppFixture.Collection)]
    public sealed class BillingTests : IDisposable
    {
        private readonly AppFixture _app;

        public BillingTests(AppFixture app)
        {
            _app = app;
            _app.SelectPatient("1000001");
        }

        public void Dispose()
        {
            _app.Home();
            _app.Do("1");
        }

        private static IPatientInfo Patient => ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;

        private static string[] Acts(ActOverviewViewModel overview) =>
            ((IEnumerable<object>)overview.DataProvider.DataSource).Cast<IActInfo>().Select(act => act.Description + " " + act.Number + "x").ToArray();

        [Fact]
        public void PatientMoreListsTheActs()
        {
            string menu = _app.Do("5", "wait 15 Billing | ");
            string screen = _app.Do(System.Text.RegularExpressions.Regex.Match(menu, @"Billing \| \d+").Value, "wait 15 Consult");

            Assert.Matches(@"\[6\] Consult \| 04 maart 2024 \| \dx\n  \[7\] ECG \| ", screen);
            // Another patient's acts are its own (it had 1000001's).
            _app.SelectPatient("1000002");
            Assert.Contains("Billing | 0\n", _app.Do("5", "wait 15 Billing | "));
        }

        [Fact]
        public void ShowOverviewOpensTheActs()
        {
            _app.Run("Billing/ShowGetActOverviewView", Patient, null);

            Assert.Contains("Consult | 04 maart 2024 | ", _app.Do("wait 15 Consult"));
        }

        /// <summary>The acts as an overview's refresh (pull to refresh, past the read cache) reads them from the stand-in.</summary>
        private string[] ActsRead()
        {
            _app.SelectPatient("1000001");
            var overview = _app.Open<ActOverviewViewModel>("Billing/GetActOverviewView", Patient, null);
            _app.Do("wait 15 Consult");
            _app.OnLoop(async () => { await ((ISupportsRefresh)overview).RefreshAsync(); return 0; });
            return Acts(overview);
        }

        private ActOverviewViewModel Overview(out IActInfo consult, out IActInfo ecg)
        {
            var overview = _app.Open<ActOverviewViewModel>("Billing/GetActOverviewView", Patient, null);
            _app.Do("wait 15 Consult | ");
            var acts = ((IEnumerable<object>)overview.DataProvider.DataSource).Cast<IActInfo>().ToList();
            consult = acts.First(act => act.Description == "Consult");
            ecg = acts.FirstOrDefault(act => act.Description == "ECG");
            return overview;
        }

        [Fact]
        public void AddingActsFromThePatientPagesPlusGoesThroughGroupItemsAndDateAndSavesTheNewAct()
        {
            _app.Plus("Add acts");
            string groups = _app.Do("wait 15 (1 / 3)");
            _app.Do("DEFAULT", "wait 15 (2 / 3)", "wait 15 ECG | 039133 | 1x", "ECG | 039133 | 1x", "Next", "wait 15 (3 / 3)", "+", "Add", "wait 15 Specialismen");

            Assert.DoesNotContain("KNO", groups);
            Assert.Contains("ECG 2x", ActsRead());
            // Another item (Consult) is added as an act of its own, with its own code (it said adding failed).
            _app.SelectPatient("1000001");
            _app.Plus("Add acts");
            _app.Do("wait 15 (1 / 3)", "DEFAULT", "wait 15 Consult | 190013 | 1x", "Consult | 190013 | 1x", "Next", "wait 15 (3 / 3)", "+", "+", "+", "Add", "wait 15 Specialismen");
            Assert.Contains("Consult 4x", ActsRead());
            // The added act's edit keeps its code and date and reads back the count (it said editing failed).
            _app.Do("wait 10 Consult | Vandaag | 4x");
            Hold(@"Consult \| Vandaag");
            _app.Do("1", "wait 10 Vandaag", "+", "OK", "wait 10 Consult | Vandaag | 5x");
            // Opened from the Clinic tab (its admittance), the patient's act is added for the admittance period (it said adding failed).
            _app.Home();
            _app.Do("wait 10 Jansen, P. | K12", AppFixture.Moved("Jansen, P. | K12 | 2 | 10-12-2026 14:00 | Cardiologie"), "wait 15 Specialismen");
            _app.Plus("Add acts");
            _app.Do("wait 15 (1 / 3)", "DEFAULT", "wait 15 ECG | 039133 | 1x", "ECG | 039133 | 1x", "Next", "wait 15 (3 / 3)", "+", "+", "Add", "wait 15 Specialismen");
            Assert.Contains("ECG 3x", ActsRead());
            // Opened from the Emergency room, it is added for the registration, whose fellow practitioner is the executor (Add posted nothing: no executor).
            _app.Home();
            _app.Run("EmergencyRoom/ShowRegistrationsOverviewView");
            _app.Do("wait 15 Jansen, P. | 1000001", "Jansen, P. | 1000001", "wait 15 Specialismen");
            _app.Plus("Add acts");
            _app.Do("wait 15 (1 / 3)", "DEFAULT", "wait 15 ECG | 039133 | 1x", "ECG | 039133 | 1x", "Next", "wait 15 (3 / 3)", "+", "+", "+", "Add", "wait 15 Specialismen");
            Assert.Contains("ECG 4x", ActsRead());
        }

        /// <summary>A long press on the act's row in the overview (as a user does); returns the screen with its row actions.</summary>
        private string Hold(string act) => _app.Do("hold " + System.Text.RegularExpressions.Regex.Match(_app.Screen, @"\[(\d+)\] " + act + " \\|").Groups[1].Value);

        [Fact]
        public void EditingAnActSavesItsNewCount()
        {
            // The row action opens the edit with Edit chosen; the overview's reload after the save reads past its read cache.
            var overview = Overview(out _, out _);
            Hold("Consult");
            string edit = _app.Do("1", "wait 10 Consult");
            _app.Do("+", "OK", "wait 10 Consult | 04 maart 2024 | 3x");

            Assert.Contains("(o) Edit", edit);
            Assert.Contains("Consult 3x", Acts(overview));
        }

        [Fact]
        public void DeletingAnActAfterConfirmationRemovesIt()
        {
            var overview = Overview(out _, out _);
            string consult = Hold("Consult");
            _app.Do("back");
            Hold("ECG");
            _app.Do("2", "wait 10 \"ECG\"", "2", "wait 15 Consult | 04 maart 2024");

            Assert.Contains("verwijderen? (disabled)", consult);
            Assert.DoesNotContain("ECG 1x", Acts(overview));
        }
    }
}
