using System;
using System.Linq;
using Xamarin.Forms;
using Xunit;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.FormManager.ViewModels;

namespace ZenreNor.Tests.FormManager
{
    /// <summary>
    /// Composite forms on the records of data.json: "Rapportages" (two report list screens and one whose screen info is
    /// no action link), the deprecated "Oud formulier", the patient page's "Allergieoverzicht" and "Zorgoverzicht", and the start page's "Afdeling".
    /// </summary>
    [Collection(AppFixture.Collection)]
    public sealed class FormManagerTests : IDisposable
    {
        private readonly AppFixture _app;

        public FormManagerTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        private static INavigationService Navigation => ServiceLocator.Default.GetService<INavigationService>();

        /// <summary>Starts the form by its dynamic action's link, as the patient page's More list does, and shows its view.</summary>
        private object Start(string form)
        {
            var link = Link(form);
            var pair = _app.OnLoop(() => link.ExecuteAsync<IViewViewModelPair>());
            _app.OnLoop(async () => { await Navigation.NavigateToAsync(pair); return true; });
            return pair.ViewModel;
        }

        private ActionLink Link(string form) =>
            _app.OnLoop(() => ActionLink.FromStreamAsync($"<ActionLink Action=\"CompositeForm/StartCompositeForm_{form}\" Version=\"3\" HasContext=\"false\"><Parameters /></ActionLink>"));

        /// <summary>The server's form list offers "Rapportages" in the patient page's More list.</summary>
        [Fact]
        public void StartingAFormFromThePatientsMoreListOpensItsViewerWithAllScreens()
        {
            _app.SelectPatient("1000001");
            _app.Do("5", "wait 15 Rapportages", "Rapportages", "wait 15 Overzichten");
            var form = (CompositeFormViewerViewModel)_app.OnLoop(() => System.Threading.Tasks.Task.FromResult(((BindableObject)Navigation.CurrentView).BindingContext));

            Assert.Equal(new[] { "Overzichten", "Patientselecties", "Webpagina" },
                form.CompositeFormExecuter.ScreenExecuters.Select(screen => screen.CompositeFormScreen.CompositeFormPane.Description));
            Assert.Contains("Patienten op afdeling", _app.Do("wait 15 Patienten op afdeling"));
        }

        [Fact]
        public void AScreenWithoutAnActionLinkShowsTheInformationView()
        {
            Start("CF-RPT");

            Assert.Contains("Een preview van het geselecteerde scherm kan niet worden weergegeven.", _app.Do("wait 15 Een preview"));
        }

        [Fact]
        public void ADeprecatedFormHasNoStartAction()
        {
            Assert.NotNull(Link("CF-RPT"));
            Assert.Null(Link("CF-OLD"));
        }

        [Fact]
        public void APatientFocusedFormOpensForTheSelectedPatient()
        {
            _app.SelectPatient("1000001");
            _app.Do("5", "wait 15 Allergieoverzicht", "Allergieoverzicht", "wait 15 Penicilline");
            var form = (CompositeFormViewerPatientViewModel)_app.OnLoop(() => System.Threading.Tasks.Task.FromResult(((BindableObject)Navigation.CurrentView).BindingContext));

            Assert.Equal("1000001", form.Patient.PatientNumber);
        }

        /// <summary>The forms name the screens that only links reach: the patient's "Zorgoverzicht" (orders widget, attentions with Add), the start page's "Afdeling" (nursing bed occupation, uploads).</summary>
        [Fact]
        public void FormsOpenTheScreensThatOnlyLinksReach()
        {
            _app.SelectPatient("1000001");
            string care = _app.Do("5", "wait 15 Zorgoverzicht", "Zorgoverzicht", "wait 15 Valrisico", "wait 15 Consult fysiotherapie");
            Assert.Contains("Consult fysiotherapie | Fysiotherapie, mobiliseren", care);
            Assert.Matches(@"Attenties\s+\[\d+\] Add \(button\)", care);
            // The orders widget's More opens its report's orders, under their day: the widget's order among them (the report answered ORD2 only).
            string more = _app.Do(System.Text.RegularExpressions.Regex.Match(care, @"\[(\d+)\] More \(button\)").Groups[1].Value, "wait 15 Consult dietist");
            Assert.Matches(@"-- " + AppFixture.Moved("03-12-2026") + @" --\s+\[\d+\] Consult dietist \| Dietist, voedingsadvies", more);
            Assert.Contains("Consult fysiotherapie | Fysiotherapie, mobiliseren", more);
            _app.Home();

            string ward = _app.Do("5", "wait 15 Afdeling", "Afdeling", "wait 15 Items to upload", "wait 15 Bakker-de Wit");
            Assert.Matches(@"Bedbezetting\s+\[\d+\] Select beds \(button\)\s+My beds", ward);
            Assert.Matches(@"Uploads\s+Items to upload", ward);
        }
    }
}
