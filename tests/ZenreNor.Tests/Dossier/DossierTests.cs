using System;
using System.Collections;
using System.Linq;
using ZenreNor.Mobile.Modules.Dossier.Models.Workspace;
using Xunit;
using ZenreNor.Mobile.Modules.Dossier.ViewModels.Workspace;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Dossier
{
    /// <summary>
    /// Dossier on the Dossier records of data.json: the physician workspace's patient (More, PhysicianWorkspace) opens the
    /// detail view of its workspace items. Each leaves the app on the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class DossierTests : IDisposable
    {
        private readonly AppFixture _app;

        public DossierTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        [Fact]
        public void FavouriteListsShowTheFirstListsPatientsAndOpenOne()
        {
            string list = _app.Do("5", "wait 15 Log off", "Favourite lists", "wait 15 Controle na opname");
            string patient = _app.Do("Bakker-de Wit, M. | Uitslag echo", "wait 15 1000002");

            Assert.Contains("Jansen, P. | Controle na opname", list);
            Assert.Contains("Favourite list (button)", list);
            Assert.Contains("Bakker-de Wit, M. | 1000002", patient);
        }

        [Fact]
        public void WorkspaceItemDetailViewListsThePatientsItemsWithTheFirstItemsDetails()
        {
            var patient = ((IEnumerable)OpenWorkspace().DataProvider.DataSource).Cast<WorkspacePatient>().Single();

            var detail = _app.Open<WorkspaceItemDetailViewModel>("Workspace/GetWorkspaceItemDetailView", patient);
            Assert.Contains("Poliklinische brief", _app.Do("wait 15 concept"));
            Assert.Equal(new[] { "Ontslagbrief cardiologie, concept van 12-12", "Poliklinische brief" },
                detail.WorkspaceItemDetailViewHandler.WorkspaceItemHolders.Select(holder => holder.WorkspaceItem.ContentDescription));
        }

        [Fact]
        public void TappingAWorkspacePatientOpensItsItemsAndPickingAnItemLoadsItsDetails()
        {
            OpenWorkspace();

            string detail = _app.Do("2 brieven te ondertekenen", "wait 15 concept");
            Assert.Contains("Jansen, P. | 1000001", detail);
            Assert.DoesNotContain("verzonden", detail);
            Assert.Contains("Poliklinische brief, verzonden", _app.Do("type 1 Poliklinische brief", "wait 15 verzonden"));
        }

        /// <summary>The patient's More, "Diagnoses": the patient's DCR list; "Dossier history": the work setting's dossier GD1 with its diagnoses and relevant history, and its other history by its button.</summary>
        [Fact]
        public void DossierHistoryShowsTheDossiersDiagnosesHistoryAndOtherHistory()
        {
            _app.SelectPatient("1000001");
            string entry = System.Text.RegularExpressions.Regex.Match(_app.Do("More", "wait 15 Diagnoses | "), @"\[(\d+)\] Diagnoses \| \d+").Groups[1].Value;
            Assert.Matches(@"\[\d+\] Hypertensie\s+\[\d+\] Appendectomie", _app.Do(entry, "wait 15 Appendectomie"));
            Assert.Matches(@"\[\d+\] Hartfalen\s+\[\d+\]\s+\[\d+\] Myocardinfarct 2019", _app.Do("back", "wait 15 Dossier history", "Dossier history", "wait 15 Myocardinfarct 2019"));
            Assert.Contains("Appendectomie 1975", _app.Do("Other history", "wait 15 Appendectomie 1975"));
        }

        /// <summary>Another patient's "Dossier history" is its own dossier's, without 1000001's diagnoses and history.</summary>
        [Fact]
        public void AnotherPatientsDossierHistoryHasNoneOfTheFirstPatientsProblems()
        {
            _app.SelectPatient("1000002");

            Assert.Matches(@"\[\d+\]\s+No data found\s+\[\d+\]\s+No data found", _app.Do("More", "wait 15 Dossier history", "Dossier history", "wait 15 No data found"));
        }

        /// <summary>Opens the workspace as the start page's More option does, with its workspace definition.</summary>
        private PhysicianWorkspaceViewModel OpenWorkspace()
        {
            var workspace = _app.Open<PhysicianWorkspaceViewModel>("PhysicianWorkspace/PhysicianWorkspace", new HiXObjectReference("DOSSIER_WSDEF", "CS00000001"));
            _app.Do("wait 15 te ondertekenen");
            return workspace;
        }
    }
}
