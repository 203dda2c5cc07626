using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using ZenreNor.Mobile.Modules.Admittance.ViewModels;

namespace ZenreNor.Tests.Admittance
{
    /// <summary>
    /// Admittance on the Admittance records of data.json: the admitted patients of the Clinic tab (specialist and nursing
    /// filters) and the nursing bed occupation by organisational unit (my beds, all beds). Each leaves the app
    /// on the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class AdmittanceTests : IDisposable
    {
        private readonly AppFixture _app;

        public AdmittanceTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        [Theory]
        [InlineData("AdmittancePeriod/SpecialistAdmittanceView")]
        [InlineData("AdmittancePeriod/ShowSpecialistAdmittanceView")]
        [InlineData("AdmittancePeriod/NursingAdmittanceView")]
        [InlineData("AdmittancePeriod/ShowNursingAdmittanceView")]
        public void AdmittanceViewsListTheAdmittedPatientsWithRoomBedAndSpecialism(string action)
        {
            Assert.IsType<AdmittanceViewModel>(_app.Run(action));

            string screen = _app.Do("wait 15 Bakker-de Wit");
            Assert.Contains(AppFixture.Moved("Jansen, P. | K12 | 2 | 10-12-2026 14:00 | Cardiologie"), screen);
            Assert.Contains(AppFixture.Moved("Bakker-de Wit, M. | K14 | 1 | 12-12-2026 09:30 | Cardiologie"), screen);
        }

        [Theory]
        [InlineData("BedOccupation/NursingBedOccupationView")]
        [InlineData("BedOccupation/ShowNursingBedOccupationView")]
        public void NursingBedOccupationShowsMyBedsAndAllBedsWithoutMyShift(string action)
        {
            Assert.IsType<BedOccupationWithFavoriteTabViewModel>(_app.Run(action));

            string screen = _app.Do("wait 15 Bakker-de Wit");
            Assert.Matches(@"My beds\s+Kamer 12, bed 2\s+Jansen, P\.\s+\[\d+\] Remove from my beds \(button\)\s+All beds", screen);
            Assert.Contains("Bakker-de Wit, M.", screen);
        }

        [Fact]
        public void BedOccupationViewGroupsTheBedsUnderTheirUnitsHeader()
        {
            var occupation = _app.Open<BedOccupationViewModel>("BedOccupation/BedOccupationView");

            string screen = _app.Do("wait 15 Kamer 14");
            Assert.Contains("-- Eenheid 3 Noord --", screen);
            Assert.Contains("Kamer 12, bed 2 | Jansen, P.", screen);
            Assert.Equal(2, Assert.Single(((IEnumerable)occupation.DataProvider.DataSource).Cast<IEnumerable>()).Cast<object>().Count());
        }

        /// <summary>The start page's More tab, "Bed occupation": "Add to my beds" makes Kamer 14's bed one of my beds, "Remove from my beds" undoes it; Kamer 12's bed leaves my beds and comes back.</summary>
        [Fact]
        public void AddToMyBedsAndRemoveFromMyBedsChangeTheBed()
        {
            string beds = _app.Do("5", "wait 5 Bed occupation", "Bed occupation", "wait 15 Kamer 14");
            string add = Regex.Match(beds, @"Kamer 14, bed 1 \| Bakker-de Wit, M\.\s+\[(\d+)\] Add to my beds").Groups[1].Value;

            Assert.Contains("[" + add + "] Remove from my beds", _app.Do(add, "wait 5 Bakker-de Wit, M.\n      [" + add + "] Remove"));
            // The nursing bed occupation's lists (nested in its answer) read the changed bed, my beds too.
            _app.Run("BedOccupation/NursingBedOccupationView");
            Assert.Matches(@"My beds[\s\S]*Kamer 14, bed 1[\s\S]*All beds[\s\S]*Kamer 14, bed 1\s+Bakker-de Wit, M\.\s+\[\d+\] Remove from my beds", _app.Do("wait 15 Bakker-de Wit"));
            _app.Do("back", "wait 15 Kamer 14");

            Assert.Contains("[" + add + "] Add to my beds", _app.Do(add, "wait 5 [" + add + "] Add to my beds"));

            string remove = Regex.Match(beds, @"Kamer 12, bed 2 \| Jansen, P\.\s+\[(\d+)\] Remove from my beds").Groups[1].Value;
            Assert.Contains("[" + remove + "] Add to my beds", _app.Do(remove, "wait 5 [" + remove + "] Add to my beds"));
            Assert.Contains("[" + remove + "] Remove from my beds", _app.Do(remove, "wait 5 [" + remove + "] Remove from my beds"));
            _app.Home();
            _app.Do("1", "wait 5 Clinic");
        }

        /// <summary>The Clinic's filter: its pickers (the physician chosen by default), and a chosen ward location and physician, which the line names and the list's call gets (4Z has no patients; 3N lists both again).</summary>
        [Fact]
        public void TheClinicFiltersPickersShowTheItemsTextsAndTheChosenOnesFilterTheList()
        {
            string clinic = _app.Do("1", "wait 15 Bakker-de Wit");
            string filter = Regex.Match(clinic, @"\[(\d+)\] \[ic_filter\w*\.png\]").Groups[1].Value;
            string wards = _app.Do(filter, "wait 10 Apply", "1", "wait 5 Cancel");
            string physicians = _app.Do("back", "wait 5 Apply", "2", "wait 5 Cancel");

            Assert.Matches(@"\[1\] 3N\s+\[2\] 4Z", wards);
            Assert.Matches(@"\[1\] ✓ Vries, A\. de\s+\[2\] Cancel", physicians);

            string ward4Z = _app.Do("1", "wait 5 Apply", "1", "wait 5 Cancel", "4Z", "wait 5 Apply", "Apply", "wait 15 No data found");
            Assert.Matches(@"4Z \| AVRIES\s+\[\d+\] \[ic_filter_active\.png\]", ward4Z);
            Assert.DoesNotContain("Jansen, P.", ward4Z);
            Assert.Contains("3N | AVRIES", _app.Do(filter, "wait 10 Apply", "1", "wait 5 Cancel", "3N", "wait 5 Apply", "Apply", "wait 15 Bakker-de Wit"));
        }

        /// <summary>The Clinic's filter by specialism lists that specialism's patients: INT none, CARD the two Cardiologie ones; the physician, chosen again, clears it.</summary>
        [Fact]
        public void TheClinicsSpecialismFilterListsItsOwnPatients()
        {
            string filter = Regex.Match(_app.Do("1", "wait 15 Bakker-de Wit"), @"\[(\d+)\] \[ic_filter\w*\.png\]").Groups[1].Value;

            Assert.DoesNotContain("Jansen, P.", _app.Do(filter, "wait 10 Apply", "3", "wait 5 Cancel", "INT", "wait 5 Apply", "Apply", "wait 15 No data found"));
            Assert.Contains("Jansen, P.", _app.Do(filter, "wait 10 Apply", "3", "wait 5 Cancel", "CARD", "wait 5 Apply", "Apply", "wait 15 Bakker-de Wit"));
            Assert.Contains("AVRIES", _app.Do(filter, "wait 10 Apply", "2", "wait 5 Cancel", "Vries, A. de", "wait 5 Apply", "Apply", "wait 15 Bakker-de Wit"));
        }

        [Fact]
        public void SelectBedsOpensTheBedSelectionWithMyBedsSelected()
        {
            _app.Run("BedOccupation/NursingBedOccupationView");

            string screen = _app.Do("wait 15 Bakker-de Wit", "Select beds", "wait 15 * Kamer 12");
            Assert.Matches(@"\* Kamer 12, bed 2 \| Jansen, P\.", screen);
            Assert.Contains("] Kamer 14, bed 1", screen);
        }
    }
}
