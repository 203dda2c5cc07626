using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Nutrition
{
    /// <summary>
    /// Nutrition on the Nutrition records of data.json: the patients of a target group, a patient's menu holders of the
    /// day and the menu a holder opens with its input dish. Each leaves the app on the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class NutritionTests : IDisposable
    {
        private readonly AppFixture _app;

        public NutritionTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        [Fact]
        public void TheStartPagesNutritionListsTheTargetGroupsPatientsAndOpensOne()
        {
            var selection = Selection();

            Assert.Equal("1000001", Assert.Single(Items<PatientMealGroup>(selection)).Patient.PatientNumber);
            Assert.Contains("Jansen, P. | Afdeling 3 Noord | Ontbijt | Standaard", _app.Screen);
            // A meal moment chosen in the filter (it offered none) lists the patients' menu holders of that moment (the filter is kept: so here).
            _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] \[ic_filter\w*\.png\] \(button\)").Groups[1].Value, "wait 5 Apply");
            // Each row shows its meal moment's and template's names (the template was blank, a saved holder's both 'SubObject').
            Assert.Contains("Jansen, P. | Afdeling 3 Noord | Diner | Standaard", _app.Do(Regex.Matches(_app.Screen, @"\[(\d+)\] \(PickerView\)").Last().Groups[1].Value, "Diner", "Apply", "wait 15 | Diner"));
            Assert.Equal("PMH2", Assert.Single(Items<PatientMenuHolder>(selection)).ObjectId.ObjectIds[0]);
            Assert.Contains("Jansen, P. | 1000001", _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] Jansen, P\.").Groups[1].Value, "wait 15 X"));
            // A menu saved there for another of the day's meal moments (only Ontbijt and Diner were offered) lists under it, naming its patient and location, and opens the patient.
            _app.Do("5", "wait 10 Nutrition", "Nutrition", "wait 15 Add menu for a third person", "Add menu for a third person", "wait 15 Meal moment");
            _app.Do(Nth("Lunch", 0), "wait 15 Same as yesterday", "Save", "wait 15 Lunch |");
            _app.Home();
            _app.Do("5", "wait 10 Nutrition", "Nutrition", "wait 15 | Diner");
            _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] \[ic_filter\w*\.png\] \(button\)").Groups[1].Value, "wait 5 Apply");
            Assert.Contains("Jansen, P. | Afdeling 3 Noord | Lunch | Standaard", _app.Do(Nth("Diner", 0), "Lunch", "Apply", "wait 15 Afdeling 3 Noord"));
            Assert.All(Items<PatientMenuHolder>((PatientSelectionViewModel)CurrentViewModel()), h => Assert.Equal("1000001", h.Patient.PatientNumber));
            Assert.Contains("Jansen, P. | 1000001", _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] Jansen, P\. \| Afdeling 3 Noord").Groups[1].Value, "wait 15 X"));
            // Another patient's menu holders hold none of it.
            _app.SelectPatient("1000002");
            Assert.DoesNotContain("] Lunch |", _app.Do("5", "wait 10 Nutrition", "Nutrition", "wait 15 Add new menu"));
        }

        [Fact]
        public void OnlyOneEntryToThePatientsAndOneToTheMenusIsOffered()
        {
            // The meal groups list and the menus overview give way to the meal group selection and the menu holders.
            Assert.Single(Regex.Matches(_app.Do("5", "wait 10 Nutrition"), @"\] (?:\* )?Nutrition$", RegexOptions.Multiline));
            _app.SelectPatient("1000001");
            Assert.Single(Regex.Matches(_app.Do("5", "wait 10 Nutrition"), @"\] (?:\* )?Nutrition$", RegexOptions.Multiline));
            // Another patient's menu holders hold none of 1000001's menus, nor its diet and allergies (the meal group answered them for every patient).
            _app.SelectPatient("1000002");
            string other = _app.Do("5", "wait 10 Nutrition", "Nutrition", "wait 15 Add new menu", "wait 15 No data found");
            Assert.DoesNotContain("] Ontbijt |", other);
            Assert.DoesNotContain("Zoutbeperkt dieet", other);
            // Its own allergy shows (it read "Unknown"), and no diet: blank (it read "Unknown").
            Assert.Contains("Pinda's", other);
            Assert.DoesNotContain("Unknown", other);
        }

        [Fact]
        public void WithoutMenuHoldersOnTheServerThePatientsNutritionOpensTheMenusOverviewAndAMenu()
        {
            // A saved regular menu is listed in the overview with its delivery time (without it the overview crashed).
            Holders();
            OpenBreakfast();
            _app.Do("Save", "wait 15 Ontbijt |");
            // Tomorrow's extra menu saved from the menu holders (Ochtend, Yoghurt 1).
            _app.Do(">", "wait 15 Tomorrow", "Add extra menu", "wait 15 Tussendoortje (button)", "Tussendoortje", "wait 15 Ochtend (button)", "Ochtend", "wait 15 Add input dish", "Save", "wait 15 Ochtend |");
            AsRole("Poliklinisch arts", () =>
            {
                _app.SelectPatient("1000001");
                string menus = _app.Do("5", "wait 10 Nutrition", "Nutrition", "wait 15 Warme maaltijd");

                Assert.IsType<MenusViewModel>(CurrentViewModel());
                Assert.Single(Regex.Matches(menus, @"\] Ontbijt \(button\)\n\s*08:00\n"));
                Assert.Contains("Regulier", menus);
                // The saved menu opens with its type and meal (it opened an empty menu: it named no selection type code).
                Assert.Matches(@"== Regulier ==\n\s*Ontbijt\n", _app.Do(Regex.Match(menus, @"\[(\d+)\] Ontbijt \(button\)").Groups[1].Value, "wait 15 == Regulier"));
                menus = _app.Do("X", "wait 15 Warme maaltijd");
                Assert.Contains("Stamppot boerenkool", _app.Do(Regex.Match(menus, @"\[(\d+)\] Warme maaltijd").Groups[1].Value, "wait 15 Stamppot"));
                // An extra menu added there opens with its dish and is saved (its Save closed the app: no menu was created).
                menus = _app.Do("X", "wait 15 Warme maaltijd", "Add extra menu", "wait 15 Tussendoortje", "Tussendoortje", "wait 15 Middag", "Middag", "wait 15 Krentenbol", "type 2 3", "Save", "wait 15 Middag (button)");
                // It is listed and opens with the saved quantity (it was not listed: no extra menus were answered).
                Assert.Contains("entry: \"3\"", _app.Do(Regex.Matches(menus, @"\[(\d+)\] Middag \(button\)").Last().Groups[1].Value, "wait 15 Krentenbol"));
                _app.Do("X", "wait 15 Warme maaltijd");
                // The holders' extra menu opens with its dishes, and a changed quantity is saved with each dish's own (its Save crashed: no no-meal
                // choice or template; the posted lists were kept as one comma value, 1,2,0 read back as 120).
                _app.Do("Ochtend", "wait 15 Krentenbol", "type 3 2", "Save", "wait 15 Warme maaltijd");
                Assert.Matches(@"Yoghurt\n\s*\[2\] entry: ""1""\n\s*Appel\n\s*\[3\] entry: ""2""\n", _app.Do("Ochtend", "wait 15 Krentenbol"));
                _app.Do("X", "wait 15 Warme maaltijd");
                // Another patient's overview lists none of 1000001's menus (it listed its Warme maaltijd).
                _app.SelectPatient("1000002");
                Assert.DoesNotContain("Warme maaltijd", _app.Do("5", "wait 10 Nutrition", "Nutrition", "wait 15 Add extra menu"));
            });
            // Saved there, it opens again in the holders (it closed the app: the older view's no-portion -1 was kept as its portion).
            Holders();
            _app.Do(">", "wait 15 Tomorrow");
            Open("Ochtend");
            _app.Do("back", "wait 15 Add extra menu");
        }

        [Fact]
        public void WithoutTheSelectionTemplateOnTheServerTheMealGroupsOverviewListsThePatientsByName() => AsRole("Intensivist", () =>
        {
            _app.Do("5", "wait 10 Nutrition", "Nutrition", "wait 15 No data found");
            Assert.IsType<PatientMealGroupsViewModel>(CurrentViewModel());
            ChooseTargetGroup();

            string patients = _app.Do("wait 15 Afdeling 3 Noord");
            Assert.Contains("Jansen, P. | Afdeling 3 Noord", patients);
            Assert.Contains("Jansen, P. | 1000001", _app.Do(Regex.Match(patients, @"\[(\d+)\] .*Afdeling 3 Noord").Groups[1].Value, "wait 15 X"));
        });

        /// <summary>Runs the work signed on anew with the role (the app asks the server anew which operations it has), then as Cardioloog again.</summary>
        private void AsRole(string role, Action work)
        {
            SignIn(role);
            try
            {
                work();
            }
            finally
            {
                SignIn("Cardioloog");
            }
        }

        private void SignIn(string role)
        {
            _app.Home();
            _app.Do("back", "Log off", "wait 15 Password", "type 1 anna-pass", "Log on", "wait 15 Choose a role", role, "wait 15 Clinic");
        }

        [Fact]
        public void MenuHoldersAreGroupedByMenuTypeAndSortedByTime()
        {
            var holders = Holders();

            // A menu saved by "Add new menu" or "Add extra menu" is listed in a group of its own type.
            var group = ((IEnumerable)holders.DataProvider.DataSource).Cast<IGrouping<string, PatientMenuHolder>>().First();
            Assert.Equal("Regulier", group.Key);
            Assert.Equal(new[] { "PMH1", "PMH2" }, group.Select(holder => holder.ObjectId.ObjectIds[0]));
            string screen = _app.Do("wait 15 Zoutbeperkt dieet", "wait 15 Latex, Penicilline");
            Assert.Contains("Ontbijt | 08:00 | Standaard", screen);
            Assert.Contains("Zoutbeperkt dieet\n", screen);
            Assert.Contains("Latex, Penicilline\n", screen);
        }

        [Fact]
        public void AHolderOpensItsMenuWithTheInputDishAndItsDetails()
        {
            Holders();

            string menu = OpenBreakfast();
            Assert.Contains("Volkoren brood", menu);
            Assert.Contains("normal", menu);
            // The details are pushed from the modal menu: they show over it, and their X returns to the menu. They show the
            // ordered quantity, the name of the portion that their call posts (a large one, code 2) and 0 issued and consumed (2, Unknown, Unknown before).
            Assert.Matches(@"== Volkoren brood ==\n\s*Volkoren brood\n\s*1\n\s*Groot\n\s*0\n\s*0\n", _app.Do(Nth("+", 0), "wait 15 large", "i", "wait 5 == Volkoren brood"));
            _app.Do("X", "wait 15 Same as yesterday");
            Assert.IsType<PatientMenuEditViewModel>(CurrentViewModel());
        }

        [Fact]
        public void SameAsYesterdayTakesYesterdaysPortionsWhenAccepted()
        {
            Holders();
            string menu = OpenBreakfast();

            Assert.DoesNotContain("large", menu);
            Assert.Contains("large", _app.Do("Same as yesterday", "wait 10 Accept", "Accept", "wait 10 large"));
        }

        [Fact]
        public void SameAsYesterdayIsSavedAndShowsWhenTheMenuOpensAgain()
        {
            Holders();
            // The menu saved before with one soup less (not yesterday's 3): the copy still answers yesterday's menu.
            _app.Do(Regex.Match(Open("Diner"), @"Groentesoep\s+\d+\s+\[(\d+)\] - \(button\)").Groups[1].Value);
            Assert.DoesNotMatch(@"Groentesoep\s+3\s", SaveAndReopen("Diner"));

            Assert.Matches(@"Groentesoep\s+3\s", _app.Do("Same as yesterday", "wait 10 Accept", "Accept", "wait 15 Save (button)"));
            Assert.Matches(@"Groentesoep\s+3\s", SaveAndReopen("Diner"));
        }

        [Fact]
        public void AnOrderedQuantityIsSavedAndShowsWhenTheMenuOpensAgain()
        {
            Holders();
            var soup = Regex.Match(Open("Diner"), @"Groentesoep\s+(\d+)\s+\[\d+\] - \(button\)\s+\[(\d+)\] \+");

            _app.Do(soup.Groups[2].Value);
            Assert.Matches(@"Groentesoep\s+" + (int.Parse(soup.Groups[1].Value) + 1) + @"\s", SaveAndReopen("Diner"));
        }

        [Fact]
        public void AChosenPreparationRoundOrNoneIsSavedAndShowsWhenTheMenuOpensAgain()
        {
            Holders();
            Open("Diner");

            _app.Do("Preparation round", "wait 15 09:45", "09:45", "wait 15 Save (button)");
            Assert.Contains("09:45", SaveAndReopen("Diner"));
            // Without a round the date line shows the date alone, also when the menu opens again (a label under it kept the old
            // round's time, and bound to the void round's delivery time it threw: the menu could not be opened again).
            const string dateAlone = @"== Diner ==\n\s*\d{2}-\d{2}-\d{4}\n\s*\[\d+\] Preparation round";
            Assert.Matches(dateAlone, _app.Do("Preparation round", "wait 15 No preparation rounds", "No preparation rounds", "wait 15 Save (button)"));
            Assert.Matches(dateAlone, SaveAndReopen("Diner"));
        }

        [Fact]
        public void AFixedMenuAcceptedPutsItsDishesOnTheMenuAndCancelledLeavesIt()
        {
            Holders();
            Open("Diner");

            // Its fixed menu's soup (2) is on the menu once accepted, and saved (it read "... Parameter fixedCalendarMenu cannot be prepared.").
            Assert.Contains("Vast diner", _app.Do("Vast", "wait 10 Accept"));
            _app.Do("Accept", "wait 15 Save (button)");
            string menu = SaveAndReopen("Diner");
            Assert.Matches(@"Groentesoep\s+2\s", menu);
            _app.Do(Regex.Match(menu, @"Groentesoep\s+2\s+\[\d+\] - \(button\)\s+\[(\d+)\] \+").Groups[1].Value, "Vast", "wait 10 Cancel");
            Assert.Matches(@"Groentesoep\s+3\s", _app.Do("Cancel", "wait 15 Save (button)"));
        }

        [Fact]
        public void AnIssuedQuantityIsSavedAndShowsWhenTheMenuOpensAgain()
        {
            Holders();
            OpenBreakfast();

            int issued = int.Parse(Quantities(_app.Do(Nth("Fluid registration", 0)))[0]);
            // A dish added there is kept on Save with its issued quantity (it threw: its calendar menu had no template, then its dishes were read-only).
            _app.Do(Nth("+", 0), "Add input dish", "wait 15 Banaan", "Peer", "OK", "wait 15 Peer");
            _app.Do(Issued("Peer").Groups[2].Value);
            string menu = SaveAndReopen("Ontbijt");
            Assert.Equal((issued + 1).ToString(), Quantities(menu)[0]);
            Assert.Matches(@"\n\s*Peer\n\s*1\n", menu);
            // It opens again in its issue phase; back to ordering, the added dish's portion is kept on Save and on moving on (only the first dish was kept).
            Assert.Equal("Fluid registration", Phase(menu));
            _app.Do(Nth("Back to previous phase", 0), "wait 15 The patient menu has been saved");
            _app.Do(Regex.Match(_app.Screen, @"Peer\s+\[\d+\] - \(button\)(?: \(disabled\))?\s+\[(\d+)\] \+").Groups[1].Value);
            Assert.Matches(@"Peer\s+normal", SaveAndReopen("Ontbijt"));
            _app.Do(Nth("Fluid registration", 0), "wait 15 The patient menu has been saved");
            Assert.Matches(@"Peer\s+normal", _app.Do(Nth("Back to previous phase", 0), "wait 15 The patient menu has been saved"));
            // Its portion taken off again, in ordering for the other tests.
            _app.Do(Regex.Match(_app.Screen, @"Peer\s+normal\s+\[(\d+)\] -").Groups[1].Value, "Save", "wait 15 Ontbijt");
        }

        [Fact]
        public void AConsumedQuantityIsSavedAndShowsWhenTheMenuOpensAgain()
        {
            Holders();
            OpenBreakfast();

            // The quantity issued before Drunk stays after the save (it read 0).
            int issued = int.Parse(Quantities(_app.Do(Nth("Fluid registration", 0)))[0]) + 1;
            // Drunk adds a dish too, kept on Save (it threw).
            _app.Do(Nth("+", 0), Nth("Drunk", 0), Nth("+", 0), "Add input dish", "wait 15 Banaan", "Banaan", "OK", "wait 15 Banaan");
            string menu = SaveAndReopen("Ontbijt");
            Assert.Equal("1", Quantities(menu)[0]);
            Assert.Equal(1, Count(menu, "Banaan"));
            // Drunk's details read the menu's ordered quantity, portion and issued quantity beside the consumed one (Unknown, "Gegeten" and 0 before).
            Assert.Matches(@"\n\s*Volkoren brood\n\s*\d+\n(?:\s*(?:Normaal|Groot)\n)?\s*" + issued + @"\n\s*1\n", _app.Do(Info("Volkoren brood", 0), "wait 15 Volkoren brood =="));
            _app.Do("X", "wait 15 Add input dish");

            // It opens again in its consume phase; a later save of the issued quantity (back in the issue phase) keeps the consumed one.
            Assert.Equal("Drunk", Phase(_app.Screen));
            _app.Do(Nth("Back to previous phase", 0));
            _app.Do(Enabled(Nth("-", 0)));
            Assert.Equal((issued - 1).ToString(), Quantities(SaveAndReopen("Ontbijt"))[0]);

            // Back to the previous phase from Drunk (it threw) and then from the issue phase, each answered by the server with what was kept.
            Assert.Equal("Drunk", Phase(_app.Do(Nth("Fluid registration", 0), Nth("Drunk", 0))));
            Assert.Equal("1", Quantities(_app.Screen)[0]);
            Assert.Equal("Fluid registration", Phase(_app.Do(Nth("Back to previous phase", 0))));
            Assert.Equal("Food registration", Phase(_app.Do(Nth("Back to previous phase", 0))));
            // Back in ordering, Save posts the order (it posted through the Drunk region, which stayed selected: the order was lost).
            _app.Do(Nth("+", 0));
            SaveAndReopen("Ontbijt");
            // It opens in ordering (its - enabled) with the order; moved on again, it kept the issued and consumed quantities.
            Assert.Matches(@"Volkoren brood\n\s*large\n\s*\[\d+\] - \(button\)\n", _app.Screen);
            Assert.Equal((issued - 1).ToString(), Quantities(_app.Do(Nth("Fluid registration", 0)))[0]);
            Assert.Equal("1", Quantities(_app.Do(Nth("Drunk", 0)))[0]);
            // The order is taken back for the other tests.
            _app.Do(Nth("Back to previous phase", 0));
            _app.Do(Nth("Back to previous phase", 0));
            _app.Do(Nth("-", 0), "Save", "wait 15 Ontbijt");
        }

        /// <summary>The menu's phase: the region shown (order, issue, consume).</summary>
        private static string Phase(string menu) => Regex.Match(menu, @"\n\s*(Food registration|Fluid registration|Drunk)\n\s*\1\n").Groups[1].Value;

        /// <summary>The bread's value in the region shown of the breakfast: ordered portion, issued or consumed quantity.</summary>
        private static List<string> Quantities(string menu) =>
            Regex.Matches(menu, @"Volkoren brood\n\s*(\S+)").Select(match => match.Groups[1].Value).ToList();

        [Fact]
        public void ANewMenuFromATemplateIsSavedAndShowsWhenItOpensAgain()
        {
            Holders();
            var soup = Regex.Match(AddNewMenu(), @"Groentesoep\s+(\d+)\s+\[\d+\] - \(button\)\s+\[(\d+)\] \+");
            // The server offers no copy of yesterday for it (the app has none for a custom menu: tapped, it crashed).
            Assert.Contains("Same as yesterday (button) (disabled)", _app.Screen);

            // The saved menu is listed with the day's menus and opens from there.
            Assert.Contains("Avond | 19:00 | Eigen menu", _app.Do(soup.Groups[2].Value, "Save", "wait 15 Avond |"));
            Assert.Matches(@"Groentesoep\s+" + (int.Parse(soup.Groups[1].Value) + 1) + @"\s", Open("Avond"));
            Assert.Contains("Same as yesterday (button) (disabled)", _app.Screen);
            // Changed and saved again, it keeps the change.
            _app.Do(Regex.Match(_app.Screen, @"Groentesoep\s+\d+\s+\[\d+\] - \(button\)\s+\[(\d+)\] \+").Groups[1].Value, "Save", "wait 15 Avond |");
            Assert.Matches(@"Groentesoep\s+" + (int.Parse(soup.Groups[1].Value) + 2) + @"\s", Open("Avond"));

            // A second one is a menu of its own: listed beside the first, each opens with its own soup.
            int listed = Regex.Matches(_app.Do("X", "wait 15 Avond |"), @"\] Avond \|").Count;
            string plus = Regex.Match(AddNewMenu(), @"Groentesoep\s+\d+\s+\[\d+\] - \(button\)\s+\[(\d+)\] \+").Groups[1].Value;
            var menus = Regex.Matches(_app.Do(plus, plus, plus, "Save", "wait 15 Avond |"), @"\[(\d+)\] Avond \|");
            Assert.Equal(listed + 1, menus.Count);
            Assert.Matches(@"Groentesoep\s+" + (int.Parse(soup.Groups[1].Value) + 3) + @"\s", Open("Avond"));
            _app.Do("X", "wait 15 Avond |");
            Assert.Matches(@"Groentesoep\s+" + (int.Parse(soup.Groups[1].Value) + 2) + @"\s", _app.Do(menus[menus.Count - 2].Groups[1].Value, "wait 15 Same as yesterday"));
        }

        private string AddNewMenu() => _app.Do("Add new menu", "wait 15 Eigen menu (button)", "Eigen menu", "wait 15 Same as yesterday");

        [Fact]
        public void AMenuOpensAfterAnotherWasClosedUnsaved()
        {
            Holders();
            Open("Diner");

            // The round's button asked its regions while the menu's view model was still loading them.
            _app.Do("X", "wait 15 Ontbijt");
            Assert.Contains("Volkoren brood", Open("Ontbijt"));
        }

        /// <summary>Saves the open menu by its Save button, then opens the holders and the meal anew.</summary>
        private string SaveAndReopen(string meal)
        {
            _app.Do("Save", "wait 15 Ontbijt");
            Holders();
            return Open(meal);
        }

        [Fact]
        public void AnExtraMenuOpensFromATemplateAndMealMomentWithItsThreeRegions()
        {
            var menu = OpenExtraMenu();

            Assert.Equal(new[] { "ExtraMenuOrderInputRegionViewModel", "ExtraMenuIssueInputRegionViewModel", "ExtraMenuConsumeInputRegionViewModel" },
                menu.InputRegions.Select(region => region.ViewModel.GetType().Name));
            Assert.Equal("MM4", menu.CurrentObject.Meal.ObjectId.ObjectIds[0]);
            // Only the current tab's region shows (Drunk), which Save posts (each region showed: Food registration's + was lost).
            Assert.Equal(1, Count(_app.Screen, "Appel"));

            // Added on the day before of the patient's menus, it is that day's menu (it read the data's day); saved, it opens again
            // with that day (it read the data's day too). Listed first among the Middag menus, it leaves the others' last one.
            Holders();
            _app.Do("<", "wait 15 Add extra menu");
            Assert.Contains(DateTime.Today.AddDays(-1).ToString("dd-MM-yyyy") + "\n", AddExtraMenu());
            _app.Do(ConsumedKrentenbol().Groups[2].Value, "Save", "wait 15 Middag |");
            Assert.Contains(DateTime.Today.AddDays(-1).ToString("dd-MM-yyyy") + "\n", _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] Middag").Groups[1].Value, "wait 15 Add input dish"));
            // Its own day at its meal moment's time (a fixed 15:00 of the data's day in its record, midnight as saved).
            Assert.Equal(DateTime.Today.AddDays(-1).AddHours(15), ((ExtraMenuEditViewModel)CurrentViewModel()).CurrentObject.DateTime);
        }

        [Fact]
        public void EachRegionAddsTheDishesItsCallReturnsButNoDuplicate()
        {
            OpenExtraMenu();

            // Each adds the chosen dish (the order region added Peer for any), whose + orders a portion; one already there is not added again.
            _app.Do(Nth("Fluid registration", 0), Nth("Food registration", 0), "Add input dish", "wait 15 Banaan", "Banaan", "OK", "wait 15 Banaan");
            Assert.Matches(@"Banaan\s+normal", _app.Do(Regex.Match(_app.Screen, @"Banaan\s+\[\d+\] - \(button\)(?: \(disabled\))?\s+\[(\d+)\] \+").Groups[1].Value));
            // Moved on from ordering, the issue region adds its dish too (it threw: the answer gave the dishes read-only); Drunk has it.
            Assert.Contains("Peer uitgegeven", _app.Do(Nth("Fluid registration", 0), "Add input dish", "wait 15 Banaan", "Peer", "OK", "wait 15 uitgegeven"));
            _app.Do("Close", "wait 15 Add input dish");
            string menu = _app.Do(Nth("Drunk", 0), "Add input dish", "wait 15 Banaan", "Peer", "OK", "wait 15 Peer");
            Assert.Equal(1, Count(menu, "Peer"));
            Assert.Equal(1, Count(menu, "Banaan"));
            Assert.Equal(1, Count(menu, "Yoghurt"));
        }

        [Fact]
        public void IssuedConsumedAndUnorderedDishesShowTheirOwnDetails()
        {
            OpenExtraMenu();

            // They name their own dish and the issued or consumed quantity that their call posts (Yoghurt's name and Unknown
            // before), not another phase's (a fixed 0 and 1 before), and their input dish's ordered quantity, no portion (Unknown
            // and a fixed word before) and 0 for the other.
            Assert.Matches(@"\n\s*Krentenbol\n\s*0\n\s*0\n\s*\d+(?:\n|$)", _app.Do(Info("Krentenbol", 0), "wait 15 Krentenbol =="));
            _app.Do("back", "wait 15 Add input dish");
            _app.Do(Nth("Fluid registration", 0));
            Assert.Matches(@"\n\s*Krentenbol\n\s*0\n\s*\d+\n\s*0(?:\n|$)", _app.Do(Info("Krentenbol", 0), "wait 15 Krentenbol =="));
            _app.Do("back", "wait 15 Add input dish");
            _app.Do(Nth("Food registration", 0));
            Assert.Contains("Elstar", _app.Do(Info("Appel", 0), "wait 15 Elstar"));
            _app.Do("back", "wait 15 Add input dish");
            // Another unordered dish names its own (GetDish answered Appel only: "Failed to save the menu dish !"), and no ingredients or allergens (Unknown before).
            string dish = _app.Do(Info("Krentenbol", 0), "wait 15 (stukst)");
            Assert.Contains("(stukst)", dish);
            Assert.DoesNotContain("Unknown", dish);
        }

        [Fact]
        public void AConsumedMenuDishAndADishShowTheirDetails()
        {
            _app.SelectPatient("1000001");
            _app.Run("PatientMenuDish/ShowObject", new HiXObjectReference("NUT_PATMENUDISH", "PMD1"));
            Assert.Contains("Tomatensoep", _app.Do("wait 15 Tomatensoep"));

            Assert.IsType<DishViewModel>(_app.Run("Menu/ShowDishView", new HiXObjectReference("NUT_DISH", "D4")));
            Assert.Contains("Elstar", _app.Do("wait 15 Elstar"));
        }

        [Fact]
        public void AMenuForAThirdPersonIsAddedForTheChosenMealMomentOnDate()
        {
            Holders();
            int listed = Regex.Matches(_app.Screen, @"\] Lunch \|").Count;
            string yesterday = DateTime.Today.AddDays(-1).ToString("dd-MM-yyyy"), today = DateTime.Today.ToString("dd-MM-yyyy");

            // On the day before, the meal moment offered is that day's.
            Assert.Contains("Lunch | " + yesterday, _app.Do("<", "wait 15 Yesterday", "Add menu for a third person", "wait 15 Meal moment"));
            Assert.IsType<MealMomentOnDateSelectionViewModel>(CurrentViewModel());
            Assert.Contains("== Lunch ==", _app.Do(Nth("Lunch", 0), "wait 15 == Lunch"));
            // Its bread's details name its ingredients and allergens (Unknown before).
            _app.Do("wait 15 Same as yesterday");
            Assert.Matches(@"\(sneesn\)\n\s*Volkorenmeel, water, gist, zout\n\s*Gluten\n", _app.Do(Info("Volkoren brood", 0), "wait 15 Volkoren brood =="));
            _app.Do("X", "wait 15 Same as yesterday");

            // Saved (the server could not be reached), it is listed with the day's menus and opens with its order and day; saved again, it keeps the change.
            _app.Do(Regex.Match(_app.Do("wait 15 Same as yesterday"), @"Volkoren brood\s+\[\d+\] - \(button\)(?: \(disabled\))?\s+\[(\d+)\] \+").Groups[1].Value, "Save", "wait 15 Lunch |");
            string menu = Open("Lunch");
            Assert.Matches(@"Volkoren brood\s+normal", menu);
            Assert.Contains(yesterday + "\n", menu);
            _app.Do(Regex.Match(_app.Screen, @"Volkoren brood\s+normal\s+\[(\d+)\] -").Groups[1].Value, "Save", "wait 15 Lunch |");
            Assert.DoesNotMatch(@"Volkoren brood\s+normal", Open("Lunch"));

            // A second one, today's, is a menu of its own: listed with today's menus (the first one, yesterday's, is not), it opens with its own order and day.
            _app.Do("X", "wait 15 Lunch |", ">", "wait 15 Today", "Add menu for a third person", "wait 15 Meal moment");
            _app.Do(Nth("Lunch", 0), "wait 15 Same as yesterday");
            var menus = Regex.Matches(_app.Do(Regex.Match(_app.Screen, @"Volkoren brood\s+\[\d+\] - \(button\)(?: \(disabled\))?\s+\[(\d+)\] \+").Groups[1].Value, "Save", "wait 15 Lunch |"), @"\[(\d+)\] Lunch \|");
            Assert.Equal(listed + 1, menus.Count);
            menu = Open("Lunch");
            Assert.Matches(@"Volkoren brood\s+normal", menu);
            Assert.Contains(today + "\n", menu);
        }

        [Fact]
        public void APreparationRoundIsChosenFromTheMenusLookUp()
        {
            Holders();
            OpenBreakfast();

            Assert.Contains("09:45", _app.Do("Preparation round", "wait 15 09:45"));
            Assert.Contains("09:45", _app.Do("09:45", "wait 15 Save (button)"));
            Assert.Equal("PR2", ((PatientMenuEditViewModel)CurrentViewModel()).CurrentObject.PreparationRound.ObjectId.ObjectIds[0]);
            // A round whose validation gets no answer is kept and the menu stays open (it threw on the missing result).
            _app.Do("Preparation round", "wait 15 07:30", "network off");
            try
            {
                _app.Do("07:30", "wait 15 Save (button)");
            }
            finally
            {
                _app.Do("network on");
            }
            Assert.Equal("PR1", ((PatientMenuEditViewModel)CurrentViewModel()).CurrentObject.PreparationRound.ObjectId.ObjectIds[0]);
        }

        [Fact]
        public void AnExtraMenusOrderedPortionIsSavedAndShowsWhenItOpensAgain()
        {
            OpenExtraMenu();

            // The tabs step one phase at a time: from consume back through issue to order.
            _app.Do(Nth("Fluid registration", 0), Nth("Food registration", 0));
            _app.Do(Regex.Match(_app.Screen, @"Krentenbol\s+\[\d+\] - \(button\)(?: \(disabled\))?\s+\[(\d+)\] \+").Groups[1].Value);
            // Appel's + orders a portion too (it crashed: the dish offered none), and its - takes it off again.
            _app.Do(Regex.Match(_app.Screen, @"Appel\s+\[\d+\] - \(button\)(?: \(disabled\))?\s+\[(\d+)\] \+").Groups[1].Value);
            _app.Do("Save", "wait 15 Clinic");
            ReopenExtraMenu();
            _app.Do(Nth("Fluid registration", 0), Nth("Food registration", 0));
            Assert.Matches(@"Krentenbol\s+normal", _app.Screen);
            Assert.Matches(@"Appel\s+normal", _app.Screen);
            _app.Do(Regex.Match(_app.Screen, @"Appel\s+normal\s+\[(\d+)\] -").Groups[1].Value, "Save", "wait 15 Middag |");
            Open("Middag");
            Assert.DoesNotMatch(@"Appel\s+normal", _app.Screen);
            _app.Home();
            OpenExtraMenu();

            // Saved in its issue phase, a new extra menu keeps the issued quantity (the server could not be reached).
            _app.Do(Nth("Fluid registration", 0));
            var issued = Issued("Appel");
            _app.Do(issued.Groups[2].Value, issued.Groups[2].Value, "Save", "wait 15 Clinic");
            ReopenExtraMenu();
            _app.Do(Nth("Fluid registration", 0));
            Assert.Equal((int.Parse(issued.Groups[1].Value) + 2).ToString(), Issued("Appel").Groups[1].Value);

            // Moved on to Drunk and back to its issue phase, it adds a dish, kept on Save; back again to ordering, another
            // (each threw: the move back's answer gave the dishes read-only).
            _app.Do(Nth("Drunk", 0));
            _app.Do(Nth("Back to previous phase", 0), "Add input dish", "wait 15 Peer", "Peer", "OK", "wait 15 uitgegeven", "Close", "wait 15 Peer", "Save", "wait 15 Middag |");
            ReopenExtraMenu();
            Assert.Contains("Peer", _app.Do(Nth("Fluid registration", 0)));
            _app.Do(Nth("Drunk", 0));
            _app.Do(Nth("Back to previous phase", 0));
            _app.Do(Nth("Back to previous phase", 0), "Add input dish", "wait 15 Banaan", "Banaan", "OK", "wait 15 Banaan", "Save", "wait 15 Middag |");
            ReopenExtraMenu();
            Assert.Contains("Banaan", _app.Do(Nth("Fluid registration", 0), Nth("Food registration", 0)));
        }

        [Fact]
        public void AnExtraMenusConsumedQuantityIsSavedAndShowsWhenItOpensAgain()
        {
            OpenExtraMenu();

            // The menu opens on its consume region, the last of the regions. The new menu keeps a quantity issued before Drunk
            // (it read 0: its move on to Drunk posted nothing, and Save the consumed dishes only), as the reopened one does below.
            _app.Do(Nth("Fluid registration", 0));
            var apple = Issued("Appel");
            // Moved on to Drunk, it adds a dish (it threw, as after each move on: the answer gave the dishes read-only).
            _app.Do(apple.Groups[2].Value, Nth("Drunk", 0), "wait 15 The patient menu has been saved", "Add input dish", "wait 15 Banaan", "Peer", "OK", "wait 15 Peer");
            _app.Do(ConsumedKrentenbol().Groups[2].Value, "Save", "wait 15 Clinic");
            ReopenExtraMenu();
            Assert.Equal("1", ConsumedKrentenbol().Groups[1].Value);
            _app.Do(Nth("Fluid registration", 0));
            Assert.Equal((int.Parse(apple.Groups[1].Value) + 1).ToString(), Issued("Appel").Groups[1].Value);

            // A quantity issued before Drunk is kept with it (it read 0: moving on to Drunk posted nothing, and Save the consumed dishes only).
            var issued = Issued("Krentenbol");
            _app.Do(issued.Groups[2].Value, Nth("Drunk", 0), "wait 15 The patient menu has been saved", "Add input dish", "wait 15 Banaan", "Banaan", "OK", "wait 15 Banaan", "Save", "wait 15 Middag |");
            ReopenExtraMenu();
            Assert.Equal("1", ConsumedKrentenbol().Groups[1].Value);
            _app.Do(Nth("Fluid registration", 0));
            Assert.Equal((int.Parse(issued.Groups[1].Value) + 1).ToString(), Issued("Krentenbol").Groups[1].Value);
        }

        [Fact]
        public void AnExtraMenusConsumedQuantityEmptiedWithMinusIsSavedEmpty()
        {
            OpenExtraMenu();

            // At 0, - empties the quantity; Save keeps it empty (the server could not be reached: it read the empty quantity as a number).
            _app.Do(Regex.Matches(_app.Screen, @"Krentenbol\s+0\s+\[(\d+)\] -").Last().Groups[1].Value, "Save", "wait 15 Clinic");
            ReopenExtraMenu();
            Assert.Matches(@"Krentenbol\n\s*\[\d+\] - ", _app.Screen.Substring(_app.Screen.LastIndexOf("Krentenbol")));
        }

        private Match ConsumedKrentenbol() => Consumed("Krentenbol");

        /// <summary>The dish's consumed quantity and its + in the menu's last region.</summary>
        private Match Consumed(string dish) =>
            Regex.Matches(_app.Screen, Regex.Escape(dish) + @"\s+(\S+)\s+\[\d+\] - \(button\)(?: \(disabled\))?\s+\[(\d+)\] \+").Last();

        [Fact]
        public void AnExtraMenuAddedFromThePatientsNutritionIsSavedInItsOwnEditorAndShowsWhenItOpensAgain()
        {
            Holders();
            AddExtraMenu();
            Assert.IsType<ExtraMenuEditViewModel>(CurrentViewModel());
            var apple = Consumed("Appel");
            _app.Do(apple.Groups[2].Value, "Add input dish", "wait 15 Banaan", "Banaan", "OK", "wait 15 Add input dish");
            string banana = Consumed("Banaan").Groups[2].Value;

            // The saved extra menu is listed with the day's menus.
            Assert.Contains("Middag | 15:00 | Tussendoortje", _app.Do(banana, banana, "Save", "wait 15 Middag |"));
            Open("Middag");
            Assert.Equal((int.Parse(apple.Groups[1].Value) + 1).ToString(), Consumed("Appel").Groups[1].Value);
            // The added dish and its quantity are saved with it.
            Assert.Equal("2", Consumed("Banaan").Groups[1].Value);

            // The listed extra menu opens in its own editor too (its save crashed in the patient menu's), and its save shows when it opens again.
            Holders();
            Open("Middag");
            Assert.IsType<ExtraMenuEditViewModel>(CurrentViewModel());
            _app.Do(Consumed("Appel").Groups[2].Value, "Save", "wait 15 Middag |");
            Open("Middag");
            Assert.Equal((int.Parse(apple.Groups[1].Value) + 2).ToString(), Consumed("Appel").Groups[1].Value);

            // Saved in its issue phase too (the server could not be reached).
            _app.Do(Nth("Fluid registration", 0));
            var issued = Issued("Appel");
            _app.Do(issued.Groups[2].Value, issued.Groups[2].Value, issued.Groups[2].Value, "Save", "wait 15 Middag |");
            Open("Middag");
            _app.Do(Nth("Fluid registration", 0));
            Assert.Equal((int.Parse(issued.Groups[1].Value) + 3).ToString(), Issued("Appel").Groups[1].Value);

            // Ordered and moved on to its issue phase, it keeps the order and what was issued; back to the previous phase it shows ordering.
            _app.Do(Nth("Fluid registration", 0), Nth("Food registration", 0));
            var order = Regex.Match(_app.Screen, @"Krentenbol\n\s*(?:\w+\n\s*)?\[(\d+)\] - \(button\)( \(disabled\))?\n\s*\[(\d+)\] \+ \(button\)( \(disabled\))?\n");
            _app.Do(order.Groups[order.Groups[4].Success ? 1 : 3].Value);
            string portion = Regex.Match(_app.Screen, @"Krentenbol\n\s*(\w*)").Groups[1].Value;
            _app.Do(Nth("Fluid registration", 0), "wait 15 Back to previous phase", "Add input dish", "wait 15 Peer", "Peer", "OK", "wait 15 uitgegeven", "Close", "wait 15 Peer");
            Assert.Equal((int.Parse(issued.Groups[1].Value) + 3).ToString(), Issued("Appel").Groups[1].Value);
            Assert.Equal("Food registration", Phase(_app.Do(Nth("Back to previous phase", 0))));
            // Ordered there, Appel is kept too (Save posted through the issue region, which stayed selected).
            _app.Do(Regex.Match(_app.Screen, @"Appel\s+\[\d+\] - \(button\)(?: \(disabled\))?\s+\[(\d+)\] \+").Groups[1].Value, "Save", "wait 15 Middag |");
            Open("Middag");
            Assert.Matches(@"Krentenbol\n\s*" + portion + @"\s", _app.Do(Nth("Fluid registration", 0), Nth("Food registration", 0)));
            Assert.Matches(@"Appel\s+normal", _app.Screen);

            // Another meal moment's extra menu is saved and listed with its meal moment (it failed to save), beside the first one
            // (it replaced it: every extra menu was the one PM3), and each opens with its own meal moment, dishes and quantities.
            _app.Do("back", "wait 15 Add extra menu", "Add extra menu", "wait 15 Tussendoortje (button)", "Tussendoortje", "wait 15 Ochtend (button)", "Ochtend", "wait 15 Add input dish");
            _app.Do("Add input dish", "wait 15 Peer", "Peer", "OK", "wait 15 Add input dish");
            string pear = Consumed("Peer").Groups[2].Value;
            string holders = _app.Do(pear, pear, "Save", "wait 15 Ochtend |");
            // Each listed at its meal moment's time (both at 15:00 before).
            Assert.Contains("Ochtend | 10:00 | Tussendoortje", holders);
            Assert.Contains("Middag | 15:00 | Tussendoortje", holders);
            Assert.Contains("== < Ochtend ==", Open("Ochtend"));
            Assert.Equal("2", Consumed("Peer").Groups[1].Value);
            Assert.DoesNotContain("Banaan", _app.Screen);
            // Changed and saved, the reopened one keeps the change; the other keeps its own.
            _app.Do(Consumed("Appel").Groups[2].Value, "Save", "wait 15 Ochtend |");
            Open("Ochtend");
            Assert.Equal("1", Consumed("Appel").Groups[1].Value);
            Assert.Equal("2", Consumed("Peer").Groups[1].Value);
            _app.Do("back", "wait 15 Middag |");
            Assert.Contains("== < Middag ==", Open("Middag"));
            Assert.DoesNotContain("Peer", _app.Screen);
            Assert.Matches(@"Krentenbol\n\s*" + portion + @"\s", _app.Do(Nth("Fluid registration", 0), Nth("Food registration", 0)));
        }

        [Fact]
        public void ADishWhoseGroupAnOrderedDishExcludesCannotBeOrdered()
        {
            var creator = new ExchangeObjectCreator();
            ExchangeObjectManagerKey Group(string id)
            {
                var group = creator.CreateObjectKey(new HiXObjectReference("NUT_ASSGRP", id));
                creator.SetFieldValue(group, "field:Description", true, ExchangeFieldValueType.String, id);
                return group;
            }
            ExchangeObjectManagerKey Dish(string id, double quantity, string group, string excluded)
            {
                var dish = creator.CreateObjectKey(new HiXObjectReference("NUT_DISH", id));
                creator.SetFieldValue(dish, "field:FreeInput", true, ExchangeFieldValueType.Boolean, true);
                creator.SetFieldValue(dish, "field:MaximumInput", true, ExchangeFieldValueType.Float, 5.0);
                var input = creator.CreateObjectKey(new HiXObjectReference("NUT_INPUTDISH", id));
                creator.SetFieldValue(input, "field:Quantity", true, ExchangeFieldValueType.Float, quantity);
                creator.SetFieldValue(input, "field:Dish", true, ExchangeFieldValueType.Object, dish);
                creator.SetFieldValue(input, "field:AssortmentGroup", true, ExchangeFieldValueType.Object, Group(group));
                if (excluded != null)
                    creator.SetFieldValue(input, "field:NonSelectableAssortmentGroups", true, ExchangeFieldValueType.Collection, new List<ExchangeObjectManagerKey> { Group(excluded) });
                return input;
            }
            var maximum = creator.CreateObjectKey(new HiXObjectReference("NUT_ASSGRPMAX", "AGM9"));
            creator.SetFieldValue(maximum, "field:Maximum", true, ExchangeFieldValueType.Integer, 2);
            creator.SetFieldValue(maximum, "field:AssortmentGroup", true, ExchangeFieldValueType.Object, Group("AG9"));
            var calendar = creator.CreateObjectKey(new HiXObjectReference("NUT_CALENDARMENU", "CM9"));
            creator.SetFieldValue(calendar, "field:AssortmentGroupsMaximums", true, ExchangeFieldValueType.Collection, new List<ExchangeObjectManagerKey> { maximum });
            var key = creator.CreateObjectKey(new HiXObjectReference("NUT_PATMENU", "PM9"));
            creator.SetFieldValue(key, "field:CalendarMenu", true, ExchangeFieldValueType.Object, calendar);
            // Bread (ordered) excludes dairy; the dairy dish has no exclusion list of its own.
            creator.SetFieldValue(key, "field:AvailableInputDishesForMenuSelection", true, ExchangeFieldValueType.Collection,
                new List<ExchangeObjectManagerKey> { Dish("ID91", 1.0, "AG1", "AG2"), Dish("ID92", 0.0, "AG2", null) });
            var menu = new PatientMenu(creator.CreateRootObject(key));
            var dairy = menu.AvailableInputDishesForMenuSelection.Last();

            // It could be added, though the ordered bread excludes its group.
            Assert.False(dairy.CanAddOrderedQuantity());
            dairy.AddOrderedQuantity();
            Assert.Equal(0, dairy.OrderedQuantityInput);
        }

        [Fact]
        public void PatientMenusAskedInADataTemplateAreAnsweredInIt()
        {
            _app.SelectPatient("1000001");
            var menus = _app.OnLoop(async () => (await MenuRepository.Instance.Factory.CreateCollectionServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenusServiceCallDefinition(
                AppFixture.Day(2026, 12, 13), new HiXObjectReference("NUT_MENUSELTYPE", "1"), null, "RegularMenuInfo", "RegularMenuDataTemplate", "NUT_REGULARMENU")).ExecuteAsync()).Result);

            // It was answered without the template (it was never sent).
            Assert.Equal("RegularMenuDataTemplate", ((PatientMenuV1)menus.Single(menu => menu.ObjectId.ObjectIds[0] == "RM1")).DataSource.DataTemplate);
        }

        [Fact]
        public void ARegularMenuWithAFixedMenuAppliedIsOfTheRegularMenuClass()
        {
            var definition = new GetRegularMenuWithAppliedFixedCalendarMenuServiceCallDefinition(new HiXObjectReference("NUT_REGULARMENU", "PM2"), new HiXObjectReference("NUT_FIXEDMENU", "FCM2"));

            // It was of the birthday menu class.
            Assert.Equal("NUT_REGULARMENU", ((IClassIdProvider)definition).ClassId);
        }

        /// <summary>The dish's issued quantity and its + in the menu's issue region.</summary>
        private Match Issued(string dish) => Consumed(dish);

        private string AddExtraMenu() => _app.Do("Add extra menu", "wait 15 Tussendoortje (button)", "Tussendoortje", "wait 15 Middag (button)", "Middag", "wait 15 Add input dish");

        /// <summary>
        /// Adds the stand-in's extra menu from the start page as ExtraMenu/AddExtraMenu does: its template, then its second meal
        /// moment (on a patient's page the picker's commit closes that page).
        /// </summary>
        private ExtraMenuEditViewModel OpenExtraMenu()
        {
            _app.Run("ExtraMenu/AddExtraMenu", DateTime.Today, new HiXObjectReference("NUT_MENUTARGETGROUP", "MTG1"));
            _app.Do("wait 15 Tussendoortje", "Tussendoortje", "wait 15 Middag", "Middag", "wait 15 Add input dish");
            return (ExtraMenuEditViewModel)CurrentViewModel();
        }

        /// <summary>Reopens the last saved extra menu of the meal moment "Middag" from the patient's menu holders.</summary>
        private string ReopenExtraMenu()
        {
            _app.Home();
            Holders();
            return Open("Middag");
        }

        private object CurrentViewModel() =>
            _app.OnLoop(() => Task.FromResult(((Xamarin.Forms.BindableObject)ServiceLocator.Default.GetService<INavigationService>().CurrentView).BindingContext));

        /// <summary>The number of the nth element on screen whose text starts with the text.</summary>
        /// <summary>The button's number, once the screen shows it enabled (a region's buttons are enabled when the tapped region's answer is in).</summary>
        private string Enabled(string number)
        {
            System.Threading.SpinWait.SpinUntil(() => _app.Screen.Contains("[" + number + "] - (button)\n") || _app.Screen.Contains("[" + number + "] + (button)\n"), 15000);
            return number;
        }

        private string Nth(string text, int n) => Regex.Matches(_app.Screen, @"\[(\d+)\] " + Regex.Escape(text))[n].Groups[1].Value;

        /// <summary>The number of the details button of the dish's nth card (one per region).</summary>
        private string Info(string dish, int n) =>
            Regex.Matches(_app.Screen, Regex.Escape(dish) + @"\n(?:.*\n)*?\s*\[(\d+)\] i \(button\)")[n].Groups[1].Value;

        private static int Count(string screen, string text) => Regex.Matches(screen, @"^\s*" + Regex.Escape(text) + "$", RegexOptions.Multiline).Count;

        /// <summary>The start page's More, "Nutrition": the patients of the target group chosen in its filter.</summary>
        private PatientSelectionViewModel Selection()
        {
            _app.Do("5", "wait 10 Nutrition", "Nutrition", "wait 15 No data found");
            ChooseTargetGroup();
            _app.Do("wait 15 Afdeling");
            return (PatientSelectionViewModel)CurrentViewModel();
        }

        /// <summary>The list's filter button, its first picker (the target group) "Volwassenen", Apply.</summary>
        private void ChooseTargetGroup()
        {
            _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] \[ic_filter\w*\.png\] \(button\)").Groups[1].Value, "wait 5 Apply");
            _app.Do(Regex.Match(_app.Screen, @"\[(\d+)\] \(PickerView\)").Groups[1].Value, "Volwassenen", "Apply");
        }

        /// <summary>Opens the patient's menu holders of today from the patient page's More, "Nutrition".</summary>
        private PatientMenuHoldersOverviewViewModelV1 Holders()
        {
            _app.SelectPatient("1000001");
            _app.Do("5", "wait 10 Nutrition", "Nutrition", "wait 15 Ontbijt");
            return (PatientMenuHoldersOverviewViewModelV1)CurrentViewModel();
        }

        private string OpenBreakfast() => Open("Ontbijt");

        private string Open(string meal) =>
            _app.Do(Regex.Matches(_app.Do("wait 15 " + meal), @"\[(\d+)\] (?:\* )?" + meal).Last().Groups[1].Value, "wait 15 Add input dish");

        private static List<T> Items<T>(PatientSelectionViewModel selection) => ((IEnumerable)selection.DataProvider.DataSource).Cast<T>().ToList();
    }
}
