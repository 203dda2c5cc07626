/*
 * Older program list that loads programs for the selected physician, or else the selected
 * specialism, on the selected date. Selecting a program runs an action link that opens that
 * program's plan objects. It is marked obsolete.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ViewModels
{
    [Obsolete("Kan verwijderd worden na 2 jaar/nadat gebruik nieuwe view van programma's + resourcemaps zeker is.")]
    public class ProgramCollectionViewModel : ProgramsViewModel
    {
        public ProgramCollectionViewModel() : base() { }

        public override Task<DataProvider> GetDataProviderAsync()
        {
            // The physician takes priority when both are set; when reached through the base
            // RetrieveDataProviderAsync, at least one of the two is non-null.
            var serviceCaller = SelectedPhysician != null ? 
                RepositoryService.GetRepository<IProgramRepository>().GetProgramsForPhysicianAndDate(SelectedPhysician, SelectedDate) :
                RepositoryService.GetRepository<IProgramRepository>().GetProgramsForSpecialismAndDate(SelectedSpecialism, SelectedDate);
            
            SetCallingContext(serviceCaller);
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller));
        }

        protected override async Task NavigateAsync(IObjectModel program)
        {
            // The program is passed as the argument of the
            // PlanObject/ShowPlanObjectsForProgramView action.
            await ActionLink.ExecuteAsync("PlanObject/ShowPlanObjectsForProgramView", program);
        }
    }
}
