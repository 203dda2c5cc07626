using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dcr.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dcr.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;
using DcrEnums = ZenreNor.PlatformServices.DCR.Contracts.DcrEnums;

namespace ZenreNor.Tests.Dcr
{
    /// <summary>The DCR overviews, widget and registration popups on the stand-in's records (data.json, block "// Dcr").</summary>
    [Collection(AppFixture.Collection)]
    public class DcrTests : IDisposable
    {
        private static readonly List<string> Attentions = new List<string> { "NURATT", "NUTATT", "ATT", "VVATT", "ORATT", "DIAATT" };
        private readonly AppFixture _app;

        /// <summary>The registrations of data.json are patient 1000001's: the tests read them for that patient, as its patient page does.</summary>
        public DcrTests(AppFixture app)
        {
            _app = app;
            _app.OnLoop(async () => { await ServiceLocator.Default.GetService<IPatientAuthorizationService>().AuthorizeForPatientAsync("1000001"); return 0; });
        }

        public void Dispose() => _app.Home();

        /// <summary>Opens the action, waits for the text on screen and returns the view model.</summary>
        private T Open<T>(string text, string action, params object[] parameters)
        {
            var viewModel = _app.Open<T>(action, parameters);
            _app.Do("wait 15 " + text);
            return viewModel;
        }

        private static IEnumerable<T> Items<T>(ViewModel viewModel) => ((IEnumerable)viewModel.DataProvider.DataSource).Cast<T>();

        private static string[] Items<T>(ViewModel viewModel, Func<T, string> text) => Items<T>(viewModel).Select(text).ToArray();

        [Fact]
        public void IsolationIndicationOverviewListsTheIndications()
        {
            var overview = Open<IsolationIndicationOverviewViewModel>("MRSA", "DcrRegistration/IsolationIndicationOverview", new object[] { null });

            Assert.Equal(new[] { "Contactisolatie (MRSA)" }, Items<DcrRegistration>(overview, r => r.Description));
        }

        [Fact]
        public void RegionOverviewListsTheRegistrationsAndTheTypesToAdd()
        {
            var overview = Open<DcrRegistrationOverviewViewModel>("Slechthorend", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", Attentions, null, null, true);

            Assert.Equal(new[] { "Valrisico", "Slechthorend" }, Items<DcrRegistration>(overview, r => r.Description));
            Assert.True(overview.AddButtonAvailable);
            Assert.Equal(new[] { "Attentie" }, overview.ActionSheetItems.Select(i => i.Text));
        }

        [Fact]
        public void AttentionsViewListsTheAttentions()
        {
            var attentions = Open<AttentionsViewModel>("Diabetes", "DcrRegistration/AttentionsView", new object[] { null });

            Assert.Equal(new[] { "Diabetes mellitus type 2" }, Items<IAttention>(attentions, a => a.DisplayText));
        }

        [Fact]
        public void MedicalHistoryViewListsTheHistory()
        {
            var history = Open<MedicalHistoryViewModel>("Appendectomie", "DcrRegistration/MedicalHistoryView");

            Assert.Equal(new[] { "Hypertensie", "Appendectomie" }, Items<DcrRegistration>(history, r => r.Description));
        }

        [Fact]
        public void ShowActionsOpenTheirViews()
        {
            Assert.IsType<AttentionsViewModel>(Open<object>("Diabetes", "DcrRegistration/ShowAttentions", new object[] { null }));
            _app.Do("back", "wait 10 == Clinic ==");
            Assert.IsType<MedicalHistoryViewModel>(Open<object>("Appendectomie", "DcrRegistration/ShowMedicalHistory"));
        }

        [Fact]
        public void EditAndAddOpenTheRegistrationDraftsFields()
        {
            var overview = Open<DcrRegistrationOverviewViewModel>("Valrisico", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", Attentions, null, null, true);
            var type = AttentionType();

            var edit = Open<EditDcrRegistrationViewModel>("Attentie wijzigen", "DcrRegistration/ShowEditDcrRegistration", Items<DcrRegistration>(overview).First());
            // The draft opens with the registration's text, active.
            Assert.Contains("editor: \"Valrisico\"", _app.Do("wait 5 Valrisico"));
            Assert.Contains("switch: on", _app.Screen);
            Assert.Equal(new[] { "Description", "Actief" }, edit.ControlModels.Select(c => c.FieldName));
            _app.Do("X", "Discard changes", "wait 10 Add (button)");
            var add = Open<EditDcrRegistrationViewModel>("Nieuwe attentie", "DcrRegistration/ShowAddDcrRegistration", type, null);
            _app.Do("wait 10 Omschrijving");
            Assert.Equal(2, add.ControlModels.Count());
            _app.Do("X", "Discard changes", "wait 10 Add (button)");
        }

        /// <summary>The registration type that the attention types may add (the overview's "+" offers it).</summary>
        private object AttentionType()
        {
            var types = new HiXCollectionReference("DCR_FUNCTYPE");
            types.AddRange(Attentions.Select(code => new HiXObjectReference("DCR_FUNCTYPE", code)));
            return _app.OnLoop(async () => (await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IDcrRepository>()
                .GetRegistrationTypesForFunctionalyTypesWithAddRightsServiceCaller(types).ExecuteAsync()).Result.First());
        }

        /// <summary>The widget shows the isolation overview for the isolation master type, else the overview of its functional types (the attention types when none are given).</summary>
        [Fact]
        public void DcrWidgetForPatientChoosesItsOverview()
        {
            var patient = new HiXObjectReference("PATIENT_PATIENT", "1000001");
            var history = new HiXCollectionReference("DCR_FUNCTYPE") { new HiXObjectReference("DCR_FUNCTYPE", "V") };

            Assert.IsType<IsolationIndicationOverviewViewModel>(Open<object>("MRSA", "DcrRegistration/ShowDcrWidgetForPatient", patient, null, new HiXObjectReference("DOSSIER_DRMASTER", "DT000004"), null,
                DcrEnums.ActiveInactive.ALL, DcrEnums.DcrDateRange.DDDDD0, false, false, null, null));
            _app.Do("back", "wait 10 == Clinic ==");
            Assert.Equal(new[] { "Valrisico", "Slechthorend" }, Items<DcrRegistration>(Open<ViewModel>("Slechthorend", "DcrRegistration/ShowDcrWidgetForPatient", patient, null, null, null,
                DcrEnums.ActiveInactive.ALL, DcrEnums.DcrDateRange.DDDDD0, false, false, null, null), r => r.Description));
            _app.Do("back", "wait 10 == Clinic ==");
            Assert.Equal(new[] { "Hypertensie", "Appendectomie" }, Items<DcrRegistration>(Open<ViewModel>("Appendectomie", "DcrRegistration/ShowDcrWidgetForPatient", patient, null, null, null,
                DcrEnums.ActiveInactive.Actief, DcrEnums.DcrDateRange.DDDDD0, false, false, history, null), r => r.Description));
        }

        /// <summary>A registration without edit rights is not opened; one without delete rights cannot be deleted.</summary>
        [Fact]
        public void RightsGuardEditAndDelete()
        {
            var overview = Open<DcrRegistrationOverviewViewModel>("Slechthorend", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", Attentions, null, null, true);
            var readOnly = Items<DcrRegistration>(overview).Last();

            Assert.False(overview.ItemActions[1].CanExecute(readOnly));
            Assert.True(overview.ItemActions[1].CanExecute(Items<DcrRegistration>(overview).First()));
            _app.OnLoop(() => { overview.EditRegistrationCommand.Execute(readOnly); return Task.FromResult(0); });
            Assert.Contains("not allowed to edit", _app.Do("wait 10 not allowed to edit"));
        }

        /// <summary>Another patient's "Zorgoverzicht" (More) lists none of patient 1000001's attentions.</summary>
        [Fact]
        public void AnotherPatientsAttentionsListNoneOfTheFirstPatients()
        {
            _app.SelectPatient("1000002");
            string care = _app.Do("5", "wait 15 Zorgoverzicht", "Zorgoverzicht", "wait 15 Attenties", "wait 15 No data found");
            Assert.DoesNotContain("Valrisico", care);
            Assert.DoesNotContain("Slechthorend", care);
            // A homecare attention saved for it joins its homecare list only, not its other attentions (read past the app's read cache).
            Open<DcrRegistrationOverviewViewModel>("No data found", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", new List<string> { "HOMATT" }, null, null, true);
            string draft = _app.Do("Add", "wait 5 Attentie", "Attentie", "wait 5 Nieuwe attentie", "wait 5 Omschrijving");
            _app.Do("type " + Regex.Match(draft, @"\[(\d+)\] editor").Groups[1].Value + " Hond aanwezig", "Save", "wait 5 Hond aanwezig |", "back");
            var attentions = Open<DcrRegistrationOverviewViewModel>("Add", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", Attentions, null, null, true);
            _app.OnLoop(async () => { await ((ISupportsRefresh)attentions).RefreshAsync(); return 0; });
            Assert.Empty(Items<DcrRegistration>(attentions));
        }

        [Fact]
        public void OverviewNeedsAFunctionalType()
        {
            Assert.Throws<ArgumentException>(() => new DcrRegistrationOverviewViewModel(true));
        }

        /// <summary>
        /// An edited registration saves (its draft's changed field, then AddOrUpdateRegistrationForDraft; "Actief" stays on) and the overview shows it
        /// on the next read, and no other list; edited again, it keeps the second text; deleted, it is gone.
        /// </summary>
        [Fact]
        public void EditedRegistrationIsSavedAndShown()
        {
            var homeAttentions = new List<string> { "HOMATT" };
            var overview = Open<DcrRegistrationOverviewViewModel>("Sleutel", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", homeAttentions, null, null, true);
            var edit = Open<EditDcrRegistrationViewModel>("Attentie wijzigen", "DcrRegistration/ShowEditDcrRegistration", Items<DcrRegistration>(overview).Single());
            Assert.Contains("editor: \"Sleutel bij de buren\"", _app.Do("wait 5 buren"));
            Assert.Contains("switch: on", _app.Do("type 1 Sleutel in de kluis"));

            // The overview shows the new text, and the registration opens again to edit it; its second edit is kept too.
            string row = Regex.Matches(_app.Do("Save", "wait 5 kluis |"), @"\[(\d+)\] Sleutel in de kluis").Last().Groups[1].Value;
            Assert.Contains("editor: \"Sleutel in de kluis\"", _app.Do(row, "wait 5 editor"));
            _app.Do("type 1 Sleutel bij de bakker", "Save", "wait 5 bakker |", "back", "wait 10 == Clinic ==");

            var saved = Open<DcrRegistrationOverviewViewModel>("bakker", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", homeAttentions, null, null, true);
            Assert.Equal(new[] { "Sleutel bij de bakker" }, Items<DcrRegistration>(saved, r => r.Description));

            // It stays out of the other lists of its class (read past the app's read cache).
            _app.Do("back", "wait 10 == Clinic ==");
            var history = Open<MedicalHistoryViewModel>("Appendectomie", "DcrRegistration/MedicalHistoryView");
            _app.OnLoop(async () => { await ((ISupportsRefresh)history).RefreshAsync(); return 0; });
            Assert.Equal(new[] { "Hypertensie", "Appendectomie" }, Items<DcrRegistration>(history, r => r.Description));
            _app.Do("back", "wait 10 == Clinic ==");
            var isolation = Open<IsolationIndicationOverviewViewModel>("MRSA", "DcrRegistration/IsolationIndicationOverview", new object[] { null });
            _app.OnLoop(async () => { await ((ISupportsRefresh)isolation).RefreshAsync(); return 0; });
            Assert.Equal(new[] { "Contactisolatie (MRSA)" }, Items<DcrRegistration>(isolation, r => r.Description));
            _app.Do("back", "wait 10 == Clinic ==");
            saved = Open<DcrRegistrationOverviewViewModel>("bakker", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", homeAttentions, null, null, true);

            // Deleting it (DeleteDcrRegistration) leaves it out of the next read, and out of the other overviews' answers of its class.
            _app.OnLoop(() => { saved.DeleteRegistrationCommand.Execute(Items<DcrRegistration>(saved).Single()); return Task.FromResult(0); });
            _app.Do("wait 5 Yes", "Yes", "wait 10 No data found", "back", "wait 10 == Clinic ==");
            var deleted = _app.Open<DcrRegistrationOverviewViewModel>("DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", homeAttentions, null, null, true);
            _app.Do("wait 10 No data found");
            Assert.Empty(Items<DcrRegistration>(deleted));

            // Added again, so that the other tests (the homecare start page's attentions) list the data file's text.
            _app.Do("Add", "wait 5 Attentie", "Attentie", "wait 5 Omschrijving", "type 1 Sleutel bij de buren", "Save", "wait 5 buren |");
        }

        /// <summary>
        /// The overview's "Add" offers the types to add in an action sheet; a new registration saves (its draft's field, then AddOrUpdateRegistrationForDraft)
        /// and the overview shows it on the next read, dated today, and opens it again; one saved without a text is no isolation indication; one saved inactive leaves it;
        /// deleted, they stay gone after another patient's attention is saved.
        /// </summary>
        [Fact]
        public void AddedRegistrationIsSavedAndShown()
        {
            Open<DcrRegistrationOverviewViewModel>("Slechthorend", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", Attentions, null, null, true);
            _app.Do("Add", "wait 5 Attentie", "Attentie", "wait 5 Nieuwe attentie", "wait 5 Omschrijving", "type 1 Rolstoelgebruiker", "Save", "wait 5 Rolstoelgebruiker |");
            string row = Regex.Match(_app.Screen, @"\[(\d+)\] Rolstoelgebruiker").Groups[1].Value;
            Assert.Contains("editor: \"Rolstoelgebruiker\"", _app.Do(row, "wait 5 editor"));
            if (_app.Do("X").Contains("Discard changes"))
                _app.Do("Discard changes");
            // A second new registration is one of its own: its draft opens empty, and "Actief" stays on once its text is posted.
            Assert.Contains("editor: (empty)", _app.Do("Add", "wait 5 Attentie", "Attentie", "wait 5 Nieuwe attentie", "wait 5 Omschrijving"));
            Assert.Contains("switch: on", _app.Do("type 1 Slechtziend"));
            _app.Do("Save", "wait 5 Slechtziend |", "Add", "wait 5 Attentie", "Attentie", "wait 5 Omschrijving", "Save", "wait 5 Add (button)");
            _app.Home();
            var isolation = Open<IsolationIndicationOverviewViewModel>("MRSA", "DcrRegistration/IsolationIndicationOverview", new object[] { null });
            _app.OnLoop(async () => { await ((ISupportsRefresh)isolation).RefreshAsync(); return 0; });
            Assert.Equal(new[] { "Contactisolatie (MRSA)" }, Items<DcrRegistration>(isolation, r => r.Description));
            _app.Home();

            // The attentions overview was read before: refreshed, it asks past the app's read cache.
            var saved = Open<DcrRegistrationOverviewViewModel>("Valrisico", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", Attentions, null, null, true);
            _app.OnLoop(async () => { await ((ISupportsRefresh)saved).RefreshAsync(); return 0; });
            Assert.Contains("Slechtziend | " + AppFixture.Moved("13-12-2026"), _app.Do("wait 10 Rolstoelgebruiker", "wait 10 Slechtziend"));
            var added = Items<DcrRegistration>(saved).Where(r => r.Description == "Rolstoelgebruiker" || r.Description == "Slechtziend" || string.IsNullOrEmpty(r.Description)).ToList();
            Assert.Equal(3, added.Count);

            // Saved with "Actief" off, a registration leaves this list of active attentions (asked with activeOnly).
            string edited = Regex.Match(_app.Screen, @"\[(\d+)\] Rolstoelgebruiker").Groups[1].Value;
            _app.Do(edited, "wait 5 switch: on", "2", "wait 5 switch: off", "Save", "wait 5 Slechtziend |");
            _app.OnLoop(async () => { await ((ISupportsRefresh)saved).RefreshAsync(); return 0; });
            Assert.DoesNotContain("Rolstoelgebruiker", Items<DcrRegistration>(saved, r => r.Description));

            // Deleted again, so that the other tests' overviews list the data file's registrations.
            foreach (var registration in added)
            {
                _app.OnLoop(() => { saved.DeleteRegistrationCommand.Execute(registration); return Task.FromResult(0); });
                _app.Do("wait 5 Yes", "Yes", "wait 10 Add (button)");
            }

            // Another patient's new attention is one of its own: the deleted ones stay out of this patient's list of all attentions (read past the app's read cache).
            _app.SelectPatient("1000002");
            var other = Open<DcrRegistrationOverviewViewModel>("Add", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", Attentions, null, null, true);
            _app.Do("Add", "wait 5 Attentie", "Attentie", "wait 5 Omschrijving", "type 1 Kat in huis", "Save", "wait 5 Kat in huis |");
            _app.OnLoop(async () => { await ServiceLocator.Default.GetService<IPatientAuthorizationService>().AuthorizeForPatientAsync("1000001"); return 0; });
            var all = Open<DcrRegistrationOverviewViewModel>("Add (button)", "DcrRegistration/DcrRegistrationsRegionOverviewForFunctionalTypes", Attentions, null, null, false);
            _app.OnLoop(async () => { await ((ISupportsRefresh)all).RefreshAsync(); return 0; });
            Assert.Equal(new[] { "Valrisico", "Slechthorend" }, Items<DcrRegistration>(all, r => r.Description));
            _app.Do("back", "wait 10 Kat in huis |");
            _app.OnLoop(async () => { await ServiceLocator.Default.GetService<IPatientAuthorizationService>().AuthorizeForPatientAsync("1000002"); return 0; });
            _app.OnLoop(() => { other.DeleteRegistrationCommand.Execute(Items<DcrRegistration>(other).Single()); return Task.FromResult(0); });
            _app.Do("wait 5 Yes", "Yes", "wait 10 No data found");
        }
    }
}
