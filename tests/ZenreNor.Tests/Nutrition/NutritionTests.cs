using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;
using ObjectFilterOption = ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering.ObjectFilterOption;

namespace ZenreNor.Tests.Nutrition
{
    /// <summary>
    /// Nutrition on the Nutrition records of data.json: the patients of a target group, a patient's menu holders of the
    /// day and the menu a holder opens with its input dish. Each leaves the app on the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class NutritionTests
    {
        private readonly AppFixture _app;

        public NutritionTests(AppFixture app) => _app = app;

        [Fact]
        public void PatientSelectionListsTheTargetGroupsPatients()
        {
            var selection = Selection();

            Assert.Equal("1000001", Assert.Single(Items<PatientMealGroup>(selection)).Patient.PatientNumber);
            Assert.Contains("Jansen, P. | Afdeling 3 Noord", _app.Do("wait 10 Afdeling"));
            _app.Home();
        }

        [Fact]
        public void OnlyOneEntryToThePatientsIsOffered()
        {
            Assert.IsType<PatientSelectionViewModel>(_app.Run("PatientMealGroup/ShowPatientMealGroupSelectionView"));
            _app.Home();
            Assert.Throws<InvalidOperationException>(() => _app.Run("Menu/GetPatientMealGroupsView"));
        }

        [Fact]
        public void MenuHoldersAreGroupedByMenuTypeAndSortedByTime()
        {
            var holders = Holders("PatientMenuHolder/PatientMenuHoldersOverviewView");

            var group = Assert.Single(((IEnumerable)holders.DataProvider.DataSource).Cast<IGrouping<string, PatientMenuHolder>>());
            Assert.Equal("Regulier", group.Key);
            Assert.Equal(new[] { "PMH1", "PMH2" }, group.Select(holder => holder.ObjectId.ObjectIds[0]));
            Assert.Contains("Ontbijt | 08:00", _app.Do("wait 1"));
            _app.Home();
        }

        [Fact]
        public void AHolderOpensItsMenuWithTheInputDishAndItsDetails()
        {
            Holders("PatientMenuHolder/ShowPatientMenuHoldersOverviewView");

            string menu = OpenBreakfast();
            Assert.Contains("Volkoren brood", menu);
            Assert.Contains("normal", menu);
            // The details are pushed beneath the modal menu: they show when it closes.
            Assert.Contains("Normaal", _app.Do("i", "wait 2", "X", "wait 15 Normaal"));
            _app.Home();
        }

        [Fact]
        public void SameAsYesterdayTakesYesterdaysPortionsWhenAccepted()
        {
            Holders("PatientMenuHolder/PatientMenuHoldersOverviewView");
            string menu = OpenBreakfast();

            Assert.DoesNotContain("large", menu);
            Assert.Contains("large", _app.Do("Same as yesterday", "wait 10 Accept", "Accept", "wait 10 large"));
            _app.Home();
        }

        private PatientSelectionViewModel Selection()
        {
            var selection = _app.Open<PatientSelectionViewModel>("PatientMealGroup/PatientMealGroupSelectionView");
            _app.OnLoop(async () =>
            {
                var filter = new ObjectFilterOption { Id = "MenuTargetGroup", SelectedObject = selection.MenuTargetGroups.Single() };
                await selection.OnFilterChangedAsync(filter, null);
                await selection.ApplyFilterAsync(new List<IFilter> { filter }, new List<IFilter> { filter }, null);
                return true;
            });
            return selection;
        }

        /// <summary>Opens the holders of the selection's patient as its list does: with the day and target group chosen.</summary>
        private PatientMenuHoldersOverviewViewModelV1 Holders(string action)
        {
            var selection = Selection();
            var patient = Items<PatientMealGroup>(selection).Single().Patient;
            patient.Date = DateTime.Today;
            patient.MenuTargetGroup = selection.MenuTargetGroups.Single();
            _app.SelectPatient("1000001");
            var holders = (PatientMenuHoldersOverviewViewModelV1)_app.Run(action, patient);
            _app.Do("wait 15 Ontbijt");
            return holders;
        }

        private string OpenBreakfast() =>
            _app.Do(Regex.Match(_app.Do("wait 1"), @"\[(\d+)\] Ontbijt").Groups[1].Value, "wait 15 Same as yesterday");

        private static List<T> Items<T>(PatientSelectionViewModel selection) => ((IEnumerable)selection.DataProvider.DataSource).Cast<T>().ToList();
    }
}
