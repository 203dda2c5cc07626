/*
 * Checks that one patient's allergy screens list its two allergies, Latex then Penicilline. The
 * constructor selects the patient through the shared app fixture, and Dispose returns to the start
 * page, so each test starts alike. Most tests run an action link, wait for the last name to print,
 * and read the Description display values from the returned view model's data source. The final
 * test drives the patient menu with launcher commands and matches the printed screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Allergy.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Allergy
{
    /// <summary>The allergy jobs on the stand-in's allergies of patient 1000001 (Latex, Penicilline).</summary>
    [Collection(AppFixture.Collection)]
    public sealed class AllergyTests : IDisposable
    {
        private static readonly HiXObjectReference Patient = new HiXObjectReference("PATIENT_PATIENT", "1000001");

        private readonly AppFixture _app;

        public AllergyTests(AppFixture app)
        {
            _app = app;
            _app.SelectPatient("1000001");
        }

        public void Dispose() => _app.Home();

        private T Open<T>(string actionLink, object parameter)
        {
            var viewModel = (T)_app.Run(actionLink, parameter);
            // Waiting until Penicilline is printed means the data source is filled before
            // Allergies reads it.
            _app.Do("wait 15 Penicilline");
            return viewModel;
        }

        /// <summary>
        /// Keeps the data source's order, so Assert.Equal also checks that Latex comes before
        /// Penicilline.
        /// </summary>
        private static string[] Allergies(ViewModel viewModel) =>
            ((IEnumerable<IObjectModel>)viewModel.DataProvider.DataSource).Select(allergy => ((ObjectModel)allergy)["Description"].DisplayValue).ToArray();

        [Fact]
        public void OverviewListsThePatientsAllergies()
        {
            Assert.Equal(new[] { "Latex", "Penicilline" }, Allergies(Open<PatientAllergyOverviewViewModel>("Allergy/GetAllergiesView", null)));
        }

        [Fact]
        public void ShowCollectionOpensTheOverview()
        {
            Assert.Equal(new[] { "Latex", "Penicilline" }, Allergies(Open<PatientAllergyOverviewViewModel>("Allergy/ShowCollection", null)));
        }

        [Fact]
        public void WidgetListsThePatientsAllergies()
        {
            // The widget links take the patient reference, while the overview links pass null and
            // rely on the patient selected in the constructor.
            Assert.Equal(new[] { "Latex", "Penicilline" }, Allergies(Open<AllergyWidgetViewModel>("Allergy/AllergyWidget", Patient)));
        }

        [Fact]
        public void ShowAllergyWidgetOpensTheWidget()
        {
            Assert.Equal(new[] { "Latex", "Penicilline" }, Allergies(Open<AllergyWidgetViewModel>("Allergy/ShowAllergyWidget", Patient)));
        }

        [Fact]
        public void RegionOverviewClearsItsStatusWhenAllergiesArrive()
        {
            var region = Open<PatientAllergyRegionOverviewViewModel>("Allergy/GetPatientAllergyRegionOverview", null);

            // HasItems together with an empty ReceiveStatus shows the allergies arrived.
            Assert.True(region.HasItems);
            Assert.Equal(string.Empty, region.ReceiveStatus);
        }

        [Fact]
        public void PatientPageFormShowsTheAllergyScreens()
        {
            // The date 01-04-2019 stays literal because Day leaves dates more than 366 days from
            // DataDate unmoved.
            var screens = new Regex(@"Allergie-widget\s+\[\d+\] Latex \| 01-04-2019\s+\[\d+\] Penicilline.*\s+Allergieën per regio\s+\[\d+\] Latex.*\s+.*Penicilline.*\s+Alle allergieën\s+\[\d+\] Latex.*\s+.*Penicilline");
            var screen = _app.Do("5", "wait 15 Allergieoverzicht", "Allergieoverzicht", "wait 15 Alle allergieën");

            Assert.Matches(screens, screen);
        }
    }
}
