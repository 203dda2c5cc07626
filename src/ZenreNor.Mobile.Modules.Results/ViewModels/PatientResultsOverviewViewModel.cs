/*
 * Builds the tabbed results screen for one patient. InitializeDataAsync executes the bacteriology
 * and pathology pagers in turn and resolves each tab's view and view model through action links.
 * It adds a functional-examinations tab only when the radiology repository reports that service
 * available, then publishes the finished list through ResultsTabs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Results.Publics.Models;
using ZenreNor.Mobile.Modules.Results.Publics.Repositories;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Results.ViewModels
{

    /// <summary>
    /// Patient results overview
    /// </summary>
    public class PatientResultsOverviewViewModel : ViewModel
    {
        private List<IViewViewModelPair> _resultsTabs;
        private int _selectedIndex;

        /// <summary>
        /// Initializes a new instance of PatientResultsOverviewViewModel
        /// </summary>
        /// <param name="patient">The current patient</param>
        public PatientResultsOverviewViewModel(IPatientInfo patient)
        {
            Patient = patient;
        }

        /// <summary>
        /// Overriden Data retrieval method
        /// </summary>
        /// <returns>Awaited Task</returns>
        protected override async Task InitializeDataAsync()
        {
            var bacteriologyResultsServiceCaller = RepositoryService.GetRepository<IResultsRepository>().PatientBacteriologyResultsServiceCaller().AsPager();
            var pathologyResultsServiceCaller = RepositoryService.GetRepository<IResultsRepository>().PatientPathologyResultsServiceCaller().AsPager();
            // Awaited one after the other, so the pathology call starts only after the
            // bacteriology call finishes; both pagers are executed before being passed to their
            // tab view models.
            await bacteriologyResultsServiceCaller.ExecuteAsync();
            await pathologyResultsServiceCaller.ExecuteAsync();

            // The base order is radiology, microbiology, pathology; each action link is awaited in
            // sequence as the list is built.
            var resultTabPages = new List<IViewViewModelPair>
                                     {
                                         await ActionLink.ExecuteAsync<IViewViewModelPair>("RadiologyProcedure/PatientRadiologyOverviewView", Patient),
                                         await ActionLink.ExecuteAsync<IViewViewModelPair>("Results/GetPatientMicrobiologyOverviewView", Patient, bacteriologyResultsServiceCaller),
                                         await ActionLink.ExecuteAsync<IViewViewModelPair>("Results/GetPatientPathologyOverviewView", Patient, pathologyResultsServiceCaller)
                                     };
            // When functional examinations are available, that tab is inserted at index 1: the
            // list becomes radiology, functional, microbiology, pathology, so the microbiology tab
            // moves from index 1 to 2.
            if (await RepositoryService.GetRepository<IRadiologyRepository>().GetFunctionalExaminationsServiceCaller().IsAvailableAsync())
            {
                resultTabPages.Insert(1, await ActionLink.ExecuteAsync<IViewViewModelPair>("RadiologyProcedure/PatientFunctionProceduresView", Patient));
            }
           
            // Assigned once, after all tabs exist, so bindings get a single change notification
            // carrying the complete list.
            ResultsTabs = resultTabPages;
        }

        /// <summary>
        /// Current Patient
        /// </summary>
        public IPatientInfo Patient
        {
            // Get-only and set just in the constructor, so the same patient goes to every tab.
            get;
        }

        /// <summary>
        /// All the result-tabs
        /// </summary>
        public List<IViewViewModelPair> ResultsTabs
        {
            get => _resultsTabs;
            set
            {
                _resultsTabs = value; RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Selected index of the tabvcontrol.
        /// </summary>
        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                _selectedIndex = value; RaisePropertyChanged();
            }
        }
    }
}
