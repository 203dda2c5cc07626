/*
 * Shows the plan objects of one program and routes a selected item to its target.
 * RetrieveDataProviderAsync builds a service caller from the program and gives the data provider
 * GetSupportedPlanObjects, which filters the retrieved items down to the supported linked object
 * classes. SelectionCommand passes the chosen item to NavigateAsync, which hands it to a routing
 * provider whose callback opens the patient.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Patient.Publics.ViewModels;
using ZenreNor.Mobile.Modules.ResourcePlanning.Classes;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.ViewModels
{
    public class PlanObjectsForProgramViewModel : PatientSelectionViewModel, ISupportsDataProvider
    {
        /// <summary>
        /// Linked object class ids kept by GetSupportedPlanObjects; plan objects linked to any
        /// other class are dropped.
        /// </summary>
        private readonly List<string> _supportedPlanObjectsList = new List<string> { "AGENDA_AFSPRAAK", "MDC_REGISTRATION", "OK_OKINFO" };

        private IEnumerable<IPlanObject> _supportedPlanObjects;
        public IEnumerable<IPlanObject> SupportedPlanObjects
        {
            get => _supportedPlanObjects;
            private set
            {
                _supportedPlanObjects = value;
                RaisePropertyChanged(nameof(SupportedPlanObjects));
            }
        }

        private IProgram _program;
        public IProgram Program
        {
            get => _program;
            private set
            {
                _program = value;
                RaisePropertyChanged(nameof(Program));
            }
        }

        public PlanObjectsForProgramViewModel(IProgram program)
        {
            Program = program;
            SelectionCommand = new AsyncCommand(async obj =>
            {
                await NavigateAsync((IObjectModel)obj);
            });
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Without a program nothing is fetched, and the provider reports that retrieval was
            // not started.
            if (Program == null)
            {
                return Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus());
            }

            var serviceCaller = RepositoryService.GetRepository<IPlanObjectRepository>().GetPlanObjectsForProgram(Program);
            // The calling context is applied to the caller before the caller is handed to the data
            // provider.
            SetCallingContext(serviceCaller);
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller, GetSupportedPlanObjects)).WithActivityIndicatorAsync(this);
        }

        private IEnumerable<IPlanObject> GetSupportedPlanObjects(object dataSource) => 
            ((IEnumerable<IPlanObject>)dataSource).Where(value => _supportedPlanObjectsList.Contains(value.LinkedObjectClassId));

        /// <summary>
        /// This view model is its own and only data provider.
        /// </summary>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        protected async Task NavigateAsync(IObjectModel objectModel)
        {
            // The callback ignores its argument and navigates with objectModel cast to
            // IPatientInfo, which is null when the item is not one; ConfigureAwait(true) resumes
            // on the captured context.
            await new PlanObjectRoutingProvider(_ => NavigateToPatient(objectModel as IPatientInfo)).Navigate(objectModel).WithActivityIndicatorAsync(this).ConfigureAwait(true);
        }
    }
}
