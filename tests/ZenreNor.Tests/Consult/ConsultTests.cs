using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Consult.DataGrouping;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.Consult.Utilities;
using ZenreNor.Mobile.Modules.Consult.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Tests.Shell;

namespace ZenreNor.Tests.Consult
{
    /// <summary>
    /// The consult jobs on patient 1000001: the consult report (the patient page's first tab), its search history, and the
    /// registrations CR1 (opens as draft CRD1), CR2 (final) and new ones (each a draft of its own without a consult type, of access level ACCES1, ACCES2 or ACCES3).
    /// </summary>
    [Collection(AppFixture.Collection)]
    public sealed class ConsultTests : IDisposable
    {
        private static readonly HiXObjectReference Patient = new HiXObjectReference("PATIENT_PATIENT", "1000001");
        private static readonly HiXObjectReference Secondary = new HiXObjectReference("CONSULT_CAREINSTANCE", "S");
        private static readonly HiXObjectReference Registration1 = new HiXObjectReference("CONSULT_REGISTRATION", "CR1");
        private static readonly HiXObjectReference Registration2 = new HiXObjectReference("CONSULT_REGISTRATION", "CR2");

        private readonly AppFixture _app;

        public ConsultTests(AppFixture app)
        {
            _app = app;
            _app.SelectPatient("1000001");
        }

        public void Dispose() => _app.Home();

        private T Shown<T>(string actionLink, string text, params object[] parameters)
        {
            _app.Run(actionLink, parameters);
            _app.Do("wait 15 " + text);
            return Current<T>();
        }

        private T Current<T>() => _app.OnLoop(() => Task.FromResult((T)((Xamarin.Forms.BindableObject)ServiceLocator.Default.GetService<INavigationService>().CurrentView).BindingContext));

        /// <summary>The report's parts of registration CR1 (a registration saved by another test is in the report too).</summary>
        private static string[] ReportTexts(ViewModel report) =>
            ((IEnumerable<PartGrouping>)report.DataProvider.DataSource).Where(group => group.Registration.ObjectId.ObjectIds[0] == "CR1")
                .SelectMany(group => group).Select(part => part.Text).ToArray();

        /// <summary>Types the text in the search history (opened by focusing the report's search bar) and searches with it; returns the report's screen.</summary>
        private string Search(string text)
        {
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] search:").Groups[1].Value + " k", "wait 15 == < ==");
            string search = Regex.Match(_app.Screen, @"\[(\d+)\] search:").Groups[1].Value;
            return _app.Do("type " + search + " " + text, "enter " + search, "wait 15 ic_filter");
        }

        private static string[] PartTexts(ConsultRegistrationViewModel registration) =>
            registration.ConsultRegistrationPartGroups.SelectMany(group => group).Select(part => part.ConsultRegistrationPart.Text).ToArray();

        private Task<IConsultRegistration> Registration(HiXObjectReference id) =>
            _app.OnLoop(async () => Task.FromResult((await ConsultRegistrationRepository.Instance.GetRegistrationServiceCaller(id).ExecuteAsync()).Result));

        /// <summary>Picks the setting's lookup value in the registration's settings, which saves it (the settings then show it as <paramref name="shown"/>).</summary>
        private void SaveSetting(ConsultRegistrationViewModel registration, string setting, string id, string shown)
        {
            var settings = _app.Open<ConsultRegistrationSettingsViewModel>("ConsultRegistration/GetConsultRegistrationSettingsView", registration.ConsultRegistration, false);
            _app.Do("wait 15 Locatie");
            _app.OnLoop(async () =>
            {
                var field = settings.ConsultRegistrationSettings[setting].ObjectField;
                var values = (await ((IServiceCaller<IEnumerable<IObjectModel>>)field.LookupServiceCaller).ExecuteAsync()).Result;
                field.Value = values.Single(p => p.ObjectId.ObjectIds[0] == id);
                settings.SettingsValueChangedCommand.Execute(null);
                return true;
            });
            _app.Do("wait 15 " + shown);
        }

        [Fact]
        public void ReportViewShowsThePatientsConsultParts()
        {
            var report = Shown<SecondaryConsultReportViewModel>("ConsultReport/ConsultReportView", "Start diuretica.", Patient, null, null, Secondary, "", null, null);
            Assert.Equal(new[] { "Klachten van kortademigheid.", "Start diuretica." }, ReportTexts(report));
            // Its filter's pickers offer the filter data's values (the consult types; without a record they offered nothing).
            string filter = _app.Do("Soorten", "wait 15 Apply");
            string soorten = Regex.Match(filter, @"Soorten\s+\[(\d+)\]").Groups[1].Value;
            string types = _app.Do(soorten, "wait 15 Vervolgconsult");
            Assert.Contains("Eerste consult", types);
            // Soorten = Eerste consult leaves out CR1, a Vervolgconsult (Apply listed its parts whatever was chosen); the empty filter lists them again.
            Assert.DoesNotContain("Start diuretica.", _app.Do("Eerste consult", "Apply", "wait 15 ic_filter_active"));
            string shown = _app.Do("Soorten", "wait 15 Apply", soorten, "wait 15 ✓ Eerste consult", "1", "Apply", "wait 15 Start diuretica.");
            // Specialismen CARD and INT list CR1's parts, of CARD (they listed none: each specialism's condition had to hold); cleared again.
            string specialismen = Regex.Match(_app.Do("Specialismen", "wait 15 Apply"), @"Specialismen\s+\[(\d+)\]").Groups[1].Value;
            Assert.Contains("Start diuretica.", _app.Do(specialismen, "wait 15 INT", "CARD", specialismen, "wait 15 INT", "INT", "Apply", "wait 15 ic_filter_active"));
            shown = _app.Do("Specialismen", "wait 15 Apply", specialismen, "wait 15 ✓ CARD", "1", specialismen, "wait 15 ✓ INT", "2", "Apply", "wait 15 ic_filter.png", "wait 15 Start diuretica.");
            // Holding CR1's header offers Show, which reads its part's object to edit (holding a part's row crashed: the action
            // takes the whole group); a consult registration can't be edited from the report.
            shown = _app.Do("hold " + Regex.Match(shown, @"\[(\d+)\] -- [^\n]*\n\s*\[\d+\] Anamnese \| Klachten").Groups[1].Value, "Show", "wait 15 Aanpassen niet mogelijk");
            _app.Do("Close", "wait 15 Start diuretica.");
            Assert.Contains("consult/verzoek is niet mogelijk", shown);
            // Patient 1000002's page opens on its own report, which has no parts.
            _app.SelectPatient("1000002");
            Assert.DoesNotContain("Start diuretica.", _app.Do("wait 15 No data found"));
        }

        [Fact]
        public void ConsultReportShowsTheReport()
        {
            var report = Shown<SecondaryConsultReportViewModel>("ConsultReport/ConsultReport", "Start diuretica.", Patient, null, null, Secondary, "", null, null);
            Assert.Equal(new[] { "Klachten van kortademigheid.", "Start diuretica." }, ReportTexts(report));
        }

        [Fact]
        public void SearchHistoryViewListsTheUsersSearches()
        {
            var history = Shown<SearchInSearchHistoryViewModel>("ConsultReport/GetSearchHistoryView", "hartfalen", "");
            Assert.Equal(new[] { "diuretica", "hartfalen" }, history.AllSearchHistory.Select(item => item.SuggestionSearchTerm).Take(2));
        }

        /// <summary>The search history follows the typed text: opened with "hartfalen" it lists none, emptied all, "diu" diuretica only.</summary>
        [Fact]
        public void TheSearchHistoryFollowsTheTypedText()
        {
            _app.Run("ConsultReport/GetSearchHistoryView", "hartfalen");
            string search = Regex.Match(_app.Do("wait 15 No data found"), @"\[(\d+)\] search:").Groups[1].Value;
            _app.Do("type " + search, "wait 15 hartfalen");
            Assert.DoesNotContain("hartfalen", _app.Do("type " + search + " diu", "wait 15 diuretica"));
        }

        [Fact]
        public void EditOrShowOpensADraftOfTheRegistrationToEdit()
        {
            var registration = Shown<ConsultRegistrationViewModel>("ConsultRegistration/EditOrShowConsultRegistration", "kortademigheid", Registration1);
            Assert.Equal("CRD1", registration.ConsultRegistration.ObjectId.ObjectIds[0]);
            Assert.True(registration.ConsultRegistration.IsEditing);
            Assert.Equal(new[] { "Klachten van kortademigheid." }, PartTexts(registration));
        }

        [Fact]
        public void ShowConsultRegistrationViewShowsAFinalRegistration()
        {
            var registration = Shown<ConsultRegistrationViewModel>("ConsultRegistration/ShowConsultRegistrationView", "Pijn op de borst", Registration(Registration2));
            Assert.False(registration.ConsultRegistration.IsDraftRegistration);
            Assert.Equal(new[] { "Pijn op de borst bij inspanning." }, PartTexts(registration));
        }

        [Fact]
        public void ConsultRegistrationViewShowsTheRegistration()
        {
            var registration = Shown<ConsultRegistrationViewModel>("ConsultRegistration/GetConsultRegistrationView", "Pijn op de borst", Registration(Registration2));
            Assert.Equal("CR2", registration.ConsultRegistration.ObjectId.ObjectIds[0]);
        }

        [Fact]
        public void AddConsultRegistrationOpensANewDraft()
        {
            var registration = Shown<ConsultRegistrationViewModel>("ConsultRegistration/AddConsultRegistration", "Verwezen door huisarts", new HiXObjectReference("CONSULT_ACCESS", "ACCES1"));
            // A new draft, with an id of its own.
            Assert.True(registration.ConsultRegistration.IsDraftRegistration);
        }

        /// <summary>
        /// A new draft without location, specialism and practitioner (access level ACCES3) opens with its part and takes the
        /// context's values (role Poliklinisch arts': Kliniek, Interne geneeskunde, Smit, B.); it threw reading its missing location, then
        /// building the posted values, and the saved values were not taken (the answer's Success was not Ok).
        /// </summary>
        [Fact]
        public void ANewDraftWithoutLocationTakesTheContextsValues()
        {
            ConsultRegistrationDataHolder.Instance.ContextFilter = _app.OnLoop(async () => (await (await ServiceLocator.Default.GetService<IRepositoryService>()
                .GetRepository<IContextFilterRepository>().GetMyContextFilterForContextFilterRoleServiceCaller("ROLE-POLI")).ExecuteAsync()).Result);
            try
            {
                var registration = Shown<ConsultRegistrationViewModel>("ConsultRegistration/AddConsultRegistration", "Opgenomen via de kliniek", new HiXObjectReference("CONSULT_ACCESS", "ACCES3")).ConsultRegistration;
                Assert.Equal(new[] { "KLIN", "INT", "BSMIT" }, new[] { registration.Location, registration.Specialism, registration.Practitioner }.Select(value => value?.ObjectId.ObjectIds[0]));
            }
            finally
            {
                ConsultRegistrationDataHolder.Instance.ContextFilter = null;
            }
        }

        /// <summary>
        /// "+" on the patient page adds a registration of access level ACCES2: its consult type is picked in the
        /// settings (saved as it is picked), and its Save puts its part in the consult report.
        /// </summary>
        [Fact]
        public void ARegistrationAddedFromThePatientPagesPlusIsSavedAndShowsInTheReport()
        {
            _app.Plus("Consult toevoegen (Second opinion)");
            _app.Do("wait 15 Second opinion gevraagd.");
            var registration = Current<ConsultRegistrationViewModel>();

            string settings = _app.Do("Instellingen", "wait 15 Locatie");
            _app.Do(Regex.Match(settings, @"Soort\s+\[(\d+)\]").Groups[1].Value, "wait 15 Vervolgconsult");
            Assert.Contains("Eerste consult", _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] Eerste consult").Groups[1].Value, "wait 15 Soort"));
            // The settings' Save gives the registration its consult type; the registration's Save stores its part and
            // finalizes it; the patient's report, refreshed (past the app's read cache), has its part.
            _app.Do("Save", "wait 15 Instellingen");
            Assert.Equal("EERST", registration.ConsultRegistration.ConsultType.ObjectId.ObjectIds[0]);
            _app.Do("Save", "wait 15 Start diuretica.");
            var report = Current<SecondaryConsultReportViewModel>();
            _app.OnLoop(() => { report.RefreshCommand.Execute(null); return Task.FromResult(true); });
            // Its header reads the save's date (today), as the data's texts write dates ("13 dec 2026").
            string saved = Today();
            Assert.Matches(@"-- Vries, A. de, " + saved + @" --\s+\[\d+\] Anamnese \| Second opinion gevraagd\.", _app.Do("wait 15 " + saved));
            // A second one added after it is a registration of its own, with its typed text, beside the first.
            _app.Plus("Consult toevoegen (Second opinion)");
            _app.Do("wait 15 Second opinion gevraagd.", "type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor:").Groups[1].Value + " Hartfalen, tweede mening.", "Instellingen", "wait 15 Locatie");
            _app.Do(Regex.Match(_app.Screen, @"Soort\s+\[(\d+)\]").Groups[1].Value, "wait 15 Vervolgconsult", "Vervolgconsult", "wait 15 Locatie", "Save", "wait 15 Instellingen");
            string reread = _app.Do("Save", "wait 15 Hartfalen, tweede mening.");
            Assert.Contains("Anamnese | Second opinion gevraagd.", reread);
            Assert.Contains("Anamnese | Hartfalen, tweede mening.", reread);
            // The report's search finds a saved part by its text too, and no other part.
            string found = Search("tweede men");
            Assert.Contains("Anamnese | Hartfalen, tweede mening.", found);
            Assert.DoesNotContain("Second opinion gevraagd.", found);
            // Nor by its text document's markup (<?xml version="1.0"?>), which it does not show.
            Assert.DoesNotContain("tweede mening.", Search("xml"));
        }

        /// <summary>
        /// "+", "Consult toevoegen (Normaal)" (a new draft): Save without a consult type opens the settings; the picked "Vervolgconsult"
        /// is saved on the whole draft (the stand-in answered the posted field alone, so the settings met a null old value), as are
        /// its other picked settings. Its Save
        /// puts its text in the report; a second one added after it is a registration of its own there, beside the first.
        /// </summary>
        [Fact]
        public void ANormalRegistrationsPickedConsultTypeIsSaved()
        {
            _app.Plus("Consult toevoegen (Normaal)");
            _app.Do("wait 15 Verwezen door huisarts.");
            var registration = Current<ConsultRegistrationViewModel>();
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor:").Groups[1].Value + " Pijn op de borst.", "Save", "wait 15 Soort is required");
            _app.Do(Regex.Match(_app.Screen, @"Soort\s+\[(\d+)\]").Groups[1].Value, "wait 15 Vervolgconsult", "Vervolgconsult");
            Assert.Contains("Vervolgconsult", _app.Do("wait 15 Locatie"));
            // A changed Arts empties DBC-episodes; each setting's picker offers its values (DBC-episodes, Indicatie, Locatie and Specialisme
            // had no record: nothing to pick), and the picked ones are kept: the settings opened again read them.
            foreach (var (setting, value) in new[] { ("Arts", "Smit, B."), ("DBC-episodes", "Atriumfibrilleren"), ("Indicatie", "Nacontrole"), ("Specialisme", "Interne geneeskunde"), ("Locatie", "Kliniek") })
            {
                _app.Do(Regex.Match(_app.Screen, setting + @"\s+\[(\d+)\]").Groups[1].Value, "wait 15 " + value, value, "wait 15 Locatie");
            }

            _app.Do("Save", "wait 15 Instellingen");
            Assert.Matches(@"Smit, B\.\s+Specialisme\s+\[\d+\] Interne geneeskunde\s+DBC-episodes\s+\[\d+\] Atriumfibrilleren\s+Indicatie\s+\[\d+\] Nacontrole\s+Soort\s+\[\d+\] Vervolgconsult[\s\S]+Locatie\s+\[\d+\] Kliniek",
                _app.Do("Instellingen", "wait 15 Locatie"));
            _app.Do("back", "wait 15 Instellingen");
            Assert.Equal("VERV", registration.ConsultRegistration.ConsultType.ObjectId.ObjectIds[0]);
            _app.Do("Save", "wait 15 Pijn op de borst.");
            _app.Plus("Consult toevoegen (Normaal)");
            _app.Do("wait 15 Verwezen door huisarts.");
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor:").Groups[1].Value + " Oedeem beide enkels.", "Save", "wait 15 Soort is required");
            _app.Do(Regex.Match(_app.Screen, @"Soort\s+\[(\d+)\]").Groups[1].Value, "wait 15 Eerste consult", "Eerste consult", "wait 15 Locatie", "Save", "wait 15 Instellingen");
            string report = _app.Do("Save", "wait 15 Oedeem beide enkels.");
            Assert.Matches(@"-- [^\n]+ --\s+\[\d+\] Anamnese \| Pijn op de borst\.\s+\[\d+\] -- [^\n]+ --\s+\[\d+\] Anamnese \| Oedeem beide enkels\.", report);
            // Soorten = Eerste consult lists the Eerste consult's part, not the Vervolgconsult's (each saved part was listed under every Soort); cleared again.
            string soorten = Regex.Match(_app.Do("Soorten", "wait 15 Apply"), @"Soorten\s+\[(\d+)\]").Groups[1].Value;
            string first = _app.Do(soorten, "wait 15 Vervolgconsult", "Eerste consult", "Apply", "wait 15 Oedeem beide enkels.");
            Assert.DoesNotContain("Pijn op de borst.", first);
            _app.Do("Soorten", "wait 15 Apply", soorten, "wait 15 ✓ Eerste consult", "1", "Apply", "wait 15 Pijn op de borst.");
        }

        /// <summary>
        /// The patient forms link the registrations: "Consult: eerste consult" shows CR2 read-only, "Consult: vervolgconsult" opens CR1
        /// as draft CRD1, each on top of the form's page (its screen runs the link once the page is pushed). CR1's typed text is saved:
        /// the consult report, refreshed (past the app's read cache), and CR1's next draft read it.
        /// </summary>
        [Fact]
        public void TheRegistrationFormsShowCR2AndEditCR1()
        {
            Assert.DoesNotContain("Save (button)", _app.Do("5", "wait 15 Consult: eerste consult", "Consult: eerste consult", "wait 15 Pijn op de borst bij inspanning."));
            Assert.Equal("CR2", Current<ConsultRegistrationViewModel>().ConsultRegistration.ObjectId.ObjectIds[0]);
            // A registration that Bakker-de Wit's (1000002) "+" adds is hers.
            _app.SelectPatient("1000002");
            _app.Plus("Consult toevoegen (Normaal)");
            _app.Do("wait 15 Verwezen door huisarts.");
            Assert.Equal("1000002", Current<ConsultRegistrationViewModel>().ConsultRegistration.ContextObjects.Single().ContextObject.ObjectId.ObjectIds[0]);
            _app.SelectPatient("1000001");
            _app.Do("5", "wait 15 Consult: vervolgconsult", "Consult: vervolgconsult", "wait 15 Instellingen");
            var registration = Current<ConsultRegistrationViewModel>();
            Assert.Equal("CRD1", registration.ConsultRegistration.ObjectId.ObjectIds[0]);
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor:").Groups[1].Value + " Kortademig bij traplopen.", "Save", "wait 15 < Consult: vervolgconsult");
            Assert.Equal("Kortademig bij traplopen.", PartTexts(registration).Single());
            // Its header reads the save's date (today), not CR1's first one.
            Assert.Matches(@"-- Vries, A. de, " + Today() + @" --\s+\[\d+\] Anamnese \| Kortademig bij traplopen\.", RefreshedReport("Kortademig bij traplopen."));
            // CR1's next draft has the saved text too; the data file's text is saved back for the report's other tests.
            _app.Home();
            _app.SelectPatient("1000001");
            Assert.Contains("editor: \"Kortademig bij traplopen.\"", _app.Do("5", "wait 15 Consult: vervolgconsult", "Consult: vervolgconsult", "wait 15 Instellingen"));
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor:").Groups[1].Value + " Klachten van kortademigheid.", "Save", "wait 15 < Consult: vervolgconsult");
            Assert.Contains("Anamnese | Klachten van kortademigheid.", RefreshedReport("Klachten van kortademigheid."));
        }

        /// <summary>
        /// Bakker-de Wit's (1000002) patient forms open on their page with no registration (they linked Jansen's CR1 and CR2,
        /// which are not hers: "Het maken van een consult/verzoek is mislukt").
        /// </summary>
        [Fact]
        public void AnotherPatientsRegistrationFormsOpenNone()
        {
            _app.SelectPatient("1000002");
            Assert.DoesNotContain("mislukt", _app.Do("5", "wait 15 Consult: eerste consult", "Consult: eerste consult", "wait 15 < Consult: eerste consult"));
            Assert.DoesNotContain("mislukt", _app.Do("back", "wait 15 Consult: vervolgconsult", "Consult: vervolgconsult", "wait 15 < Consult: vervolgconsult"));
        }

        /// <summary>Today as the data's texts write dates ("13 dec 2026").</summary>
        private static string Today()
        {
            var today = AppFixture.Day(2026, 12, 13);
            return today.Day + " " + "jan feb mrt apr mei jun jul aug sep okt nov dec".Split(' ')[today.Month - 1] + " " + today.Year;
        }

        /// <summary>The patient page's consult report tab, refreshed (past the app's read cache) until the text shows.</summary>
        private string RefreshedReport(string text)
        {
            _app.Do("1", "wait 15 Start diuretica.");
            var report = Current<SecondaryConsultReportViewModel>();
            _app.OnLoop(() => { report.RefreshCommand.Execute(null); return Task.FromResult(true); });
            return _app.Do("wait 15 " + text);
        }

        [Fact]
        public void SettingsViewSavesAChangedPractitionerForTheNextRead()
        {
            var registration = Shown<ConsultRegistrationViewModel>("ConsultRegistration/EditOrShowConsultRegistration", "kortademigheid", Registration1);
            SaveSetting(registration, "Practitioner", "BSMIT", "Smit, B.");

            var reread = Shown<ConsultRegistrationViewModel>("ConsultRegistration/EditOrShowConsultRegistration", "kortademigheid", Registration1);
            Assert.Equal("BSMIT", reread.ConsultRegistration.Practitioner.ObjectId.ObjectIds[0]);
            // The settings opened again show the picked practitioner by name.
            _app.Open<ConsultRegistrationSettingsViewModel>("ConsultRegistration/GetConsultRegistrationSettingsView", reread.ConsultRegistration, false);
            Assert.Contains("Smit, B.", _app.Do("wait 15 Locatie"));
        }

        [Fact]
        public void SavingWithoutAConsultTypeOpensTheSettingsWithItsRequiredMessage()
        {
            var registration = Shown<ConsultRegistrationViewModel>("ConsultRegistration/AddConsultRegistration", "Verwezen door huisarts", new HiXObjectReference("CONSULT_ACCESS", "ACCES1"));
            _app.OnLoop(() => { registration.CommitCommand.Execute(null); return Task.FromResult(true); });
            _app.Do("wait 15 is required but has no value");
            Assert.Equal("Soort is required but has no value.", Current<ConsultRegistrationSettingsViewModel>().ConsultRegistrationSettings["ConsultType"].ErrorMessage);
        }

        [Fact]
        public void ATermPickedFromTheSearchHistoryNarrowsTheReport()
        {
            var report = Shown<SecondaryConsultReportViewModel>("ConsultReport/ConsultReportView", "Start diuretica.", Patient, null, null, Secondary, "", null, null);
            // Focusing the report's search bar opens the search history.
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] search:").Groups[1].Value + " d", "wait 15 hartfalen");
            _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] diuretica").Groups[1].Value, "wait 15 search: \"diuretica\"");
            Assert.Equal("diuretica", report.SearchText);
            Assert.Equal(new[] { "Start diuretica." }, ReportTexts(report));
        }

        /// <summary>A typed search term lists the report's parts that hold it (only "diuretica" found any).</summary>
        [Fact]
        public void ATypedSearchTermListsThePartsThatHoldIt()
        {
            var report = Shown<SecondaryConsultReportViewModel>("ConsultReport/ConsultReportView", "Start diuretica.", Patient, null, null, Secondary, "", null, null);
            Search("kortadem");
            Assert.Equal(new[] { "Klachten van kortademigheid." }, ReportTexts(report));
        }

        /// <summary>A searched term matches what a part shows, not its codes (CategoryID "NONE"), and joins the user's search history (on another patient's page too).</summary>
        [Fact]
        public void ASearchedTermMatchesNoCodeAndJoinsTheSearchHistory()
        {
            var report = Shown<SecondaryConsultReportViewModel>("ConsultReport/ConsultReportView", "Start diuretica.", Patient, null, null, Secondary, "", null, null);
            Search("one");
            Assert.Empty(ReportTexts(report));
            // The history is the user's: another patient's page lists the term too.
            _app.SelectPatient("1000002");
            var history = Shown<SearchInSearchHistoryViewModel>("ConsultReport/GetSearchHistoryView", "hartfalen", "");
            Assert.Contains("one", history.AllSearchHistory.Select(item => item.SuggestionSearchTerm));
        }
    }
}
