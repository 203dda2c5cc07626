/*
 * Builds one combined list for the selected physician, or else the selected specialism, on the
 * selected date: program resource maps first, then the plan objects linked to no program. Both
 * service calls are executed here, and the finished list goes to a data provider in the retrieved
 * state. Selecting an item goes through a routing provider whose callback opens the object's
 * authorized page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.ResourcePlanning.Classes;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ViewModels
{
    public class ProgramResourceMapCollectionViewModel : ProgramsViewModel
    {
        public ProgramResourceMapCollectionViewModel() : base() { }

        public override async Task<DataProvider> GetDataProviderAsync()
        {
            IEnumerable<IObjectModel> modelCollection;
            // A selected physician takes priority over the specialism.
            if (SelectedPhysician != null)
            {
                modelCollection = await GetProgramResourceMapsAndPlanObjectsWithoutProgramForPhysicianAndDateAsync();
            }
            else
            {
                modelCollection = await GetProgramResourceMapsAndPlanObjectsWithoutProgramForSpecialismAndDateAsync();
            }
            // The data is already fetched, so the provider starts in the retrieved state rather
            // than holding a service caller.
            return DataProvider.CreateWithRetrievedStatus(modelCollection);
        }

        private async Task<IEnumerable<IObjectModel>> GetProgramResourceMapsAndPlanObjectsWithoutProgramForPhysicianAndDateAsync()
        {
            // The plan object call completes before the resource map call starts, so the two
            // requests run one after the other.
            var planObjectsWithoutProgram = await RepositoryService.GetRepository<IPlanObjectRepository>().GetPlanObjectsWithoutProgramForPhysicianAndDate(SelectedPhysician, SelectedDate).ExecuteAsync().ConfigureAwait(true);
            // Resource maps come first, followed by the loose plan objects; ToList fixes the
            // result. For example, 2 maps and 3 plan objects give 5 items, with the maps at
            // positions 0 and 1.
            return (await RepositoryService.GetRepository<IProgramRepository>().GetProgramResourceMapsForPhysicianAndDate(SelectedPhysician, SelectedDate).ExecuteAsync().ConfigureAwait(true)).Result.Cast<IObjectModel>().Concat(planObjectsWithoutProgram.Result.Cast<IObjectModel>()).ToList();
        }

        private async Task<IEnumerable<IObjectModel>> GetProgramResourceMapsAndPlanObjectsWithoutProgramForSpecialismAndDateAsync()
        {
            var planObjectsWithoutProgram = await RepositoryService.GetRepository<IPlanObjectRepository>().GetPlanObjectsWithoutProgramForSpecialismAndDate(SelectedSpecialism, SelectedDate).ExecuteAsync().ConfigureAwait(true);
            // This keeps the same order and sequencing as the physician variant, keyed on the
            // selected specialism.
            return (await RepositoryService.GetRepository<IProgramRepository>().GetProgramResourceMapsForSpecialismAndDate(SelectedSpecialism, SelectedDate).ExecuteAsync().ConfigureAwait(true)).Result.Cast<IObjectModel>().Concat(planObjectsWithoutProgram.Result.Cast<IObjectModel>()).ToList();
        }

        protected override async Task NavigateAsync(IObjectModel objectModel)
        {
            // The callback resolves IApplicationService from the service locator when it runs and
            // shows the authorized page for the selected object.
            await new PlanObjectForProgramRoutingProvider(_ => ServiceLocator.Default.GetService<IApplicationService>().ShowAuthorizedPageAsync(objectModel)).Navigate(objectModel).WithActivityIndicatorAsync(this).ConfigureAwait(true);
        }
    }
}
