/*
 * Opens the program list views, sets their specialism or physician filter as the filter control
 * would, and checks what the view model then lists. Filtered finds the specialism by code in the
 * SpecialismsServiceCaller result and hands it to Choose. Choose raises the filter change and
 * applies the filter on the loop, then reads DataProvider.DataSource once the loop call returns.
 * Tests call _app.Home() at their end.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.ViewModels;
using ObjectFilterOption = ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering.ObjectFilterOption;

namespace ZenreNor.Tests.ResourcePlanning
{
    /// <summary>
    /// Resource planning: the program lists of a specialism or physician on a day (start page, More) and the plan objects
    /// of a program, on the ResourcePlanning records of data.json. Each leaves the app on the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class ResourcePlanningTests
    {
        private readonly AppFixture _app;

        public ResourcePlanningTests(AppFixture app) => _app = app;

        [Fact]
        public void ProgramsViewListsTheResourceMapsThenThePlanObjectsWithoutProgram()
        {
            // "CARD" picks the cardiology specialism's programs and plan objects.
            var items = Filtered(_app.Open<ProgramResourceMapCollectionViewModel>("Program/ProgramsView"), "CARD");

            // OfType keeps only the resource maps, which come first in the list in this order.
            Assert.Equal(new[] { "Polikliniek ochtend", "Hartcatheterisatie" }, items.OfType<IProgramResourceMap>().Select(map => map.Program.Description));
            // The last item is a plan object without a program, which implements IPatientInfo.
            Assert.Equal("1000003", Assert.IsAssignableFrom<IPatientInfo>(items.Last()).PatientNumber);
            _app.Home();
        }

        [Fact]
        public void OldProgramsViewListsTheSpecialismsPrograms()
        {
            var items = Filtered(_app.Open<ProgramCollectionViewModel>("Program/OldProgramsView"), "CARD");

            // The specialism's programs; non-client activities saved in homecare (programs too) follow them on the stand-in.
            Assert.Equal(new[] { "PRG1", "PRG2" }, items.Select(program => program.ObjectId.ObjectIds[0]).Take(2));
            // The second program, PRG2, carries this description.
            Assert.Equal("Hartcatheterisatie", ((IProgram)items[1]).Description);
            _app.Home();
        }

        [Fact]
        public void ShowActionsOpenTheirOwnProgramList()
        {
            // Each Show action opens its own collection view model; Home between them returns to
            // the start page.
            Assert.IsType<ProgramResourceMapCollectionViewModel>(_app.Run("Program/ShowProgramsView"));
            _app.Home();
            Assert.IsType<ProgramCollectionViewModel>(_app.Run("Program/ShowOldProgramsView"));
            _app.Home();
        }

        [Fact]
        public void ProgramListsWaitForASpecialismOrPhysician()
        {
            var programs = _app.Open<ProgramResourceMapCollectionViewModel>("Program/ProgramsView");

            // With no specialism or physician chosen, retrieving leaves the data provider not
            // initiated instead of loading.
            Assert.Equal(DataRetrievalStatus.DataRetrievalNotInitiated, _app.OnLoop(programs.RetrieveDataProviderAsync).RetrievalStatus);
            _app.Home();
        }

        [Fact]
        public void APhysicianGoesBeforeTheSpecialism()
        {
            var programs = _app.Open<ProgramResourceMapCollectionViewModel>("Program/ProgramsView");
            Filtered(programs, "CARD");

            // With the specialism already set, choosing the first physician narrows the list to
            // one resource map, RM1.
            var items = Choose(programs, "Specialist", programs.PhysiciansServiceCaller.DataSource.First());

            Assert.Equal("RM1", Assert.Single(items).ObjectId.ObjectIds[0]);
            _app.Home();
        }

        [Fact]
        public void PlanObjectsForProgramViewKeepsTheKindsItCanOpen()
        {
            // The program comes from the first resource map; Home is needed before opening the
            // plan object view from the start page.
            var program = Filtered(_app.Open<ProgramResourceMapCollectionViewModel>("Program/ProgramsView"), "CARD").OfType<IProgramResourceMap>().First().Program;
            _app.Home();

            var planObjects = _app.Open<PlanObjectsForProgramViewModel>("PlanObject/PlanObjectsForProgramView", program);
            _app.Do("wait 15 MDC_REGISTRATION");

            // The program's two plan objects, in the order listed.
            Assert.Equal(new[] { "1000001", "1000002" }, ((IEnumerable)planObjects.DataProvider.DataSource).Cast<IPatientInfo>().Select(planObject => planObject.PatientNumber));
            _app.Home();
        }

        /// <summary>Tapping a program's resource map lists its plan objects (no patient is open: they are asked at the user level).</summary>
        [Fact]
        public void TappingAResourceMapShowsThePlanObjectsOfItsProgram()
        {
            Filtered(_app.Open<ProgramResourceMapCollectionViewModel>("Program/ProgramsView"), "CARD");

            // Tapping the map's row text opens its plan objects.
            string screen = _app.Do("Polikliniek ochtend | 08:30 | 12:00", "wait 15 MDC_REGISTRATION");

            Assert.Contains("1000002 | MDC_REGISTRATION", screen);
            // Another program's name must not appear, so only the tapped map's program is listed.
            Assert.DoesNotContain("Hartcatheterisatie", screen);
            _app.Home();
        }

        /// <summary>Chooses the specialism with the code in its filter as the view does and returns the list the view model shows.</summary>
        private List<IObjectModel> Filtered(ProgramsViewModel programs, string code) =>
            Choose(programs, "Specialism", _app.OnLoop(async () => (await programs.SpecialismsServiceCaller.ExecuteAsync()).Result.Single(specialism => specialism.Code == code)));

        private List<IObjectModel> Choose(ProgramsViewModel programs, string filterId, object value)
        {
            _app.OnLoop(async () =>
            {
                // Id names which filter the view model updates: "Specialism" or "Specialist".
                var filter = new ObjectFilterOption { Id = filterId, SelectedObject = value };
                // The change is raised before the filter is applied, in the order the control
                // uses; the same filter serves as both lists.
                await programs.OnFilterChangedAsync(filter, null);
                await programs.ApplyFilterAsync(new List<IFilter> { filter }, new List<IFilter> { filter }, null);
                return true;
            });
            // Read after the loop call has finished, so the applied filter's list is in place.
            return ((IEnumerable)programs.DataProvider.DataSource).Cast<IObjectModel>().ToList();
        }
    }
}
