using System.Collections.Generic;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Results.Publics.Models;
using ZenreNor.Mobile.Modules.Results.Publics.Views;
using ZenreNor.Mobile.Modules.Results.ViewModels;

namespace ZenreNor.Mobile.Modules.Results.Controllers
{
    /// <summary>
    /// The views of a patient's results: the tabbed overview, the microbiology and pathology lists and the lab
    /// report of one result.
    /// </summary>
    public class ResultsController : ActionController
    {
        /// <summary>
        /// The tabbed overview of all results of the patient.
        /// </summary>
        [ActionText("Application/Results_Title")]
        public ViewResult GetPatientResultsOverviewView(IPatientInfo patient)
        {
            return new ViewResult<IPatientResultsOverviewView>(() => new PatientResultsOverviewViewModel(patient));
        }

        /// <summary>
        /// The microbiology (bacteriology) results of the patient.
        /// </summary>
        public ViewResult GetPatientMicrobiologyOverviewView(IPatientInfo patient, IPager<IEnumerable<IResult>> serviceCaller)
        {
            return new ViewResult<IPatientResultOverviewView>(() => new PatientMicrobiologyOverviewViewModel(patient, serviceCaller));
        }

        /// <summary>
        /// The pathology results of the patient.
        /// </summary>
        public ViewResult GetPatientPathologyOverviewView(IPatientInfo patient, IPager<IEnumerable<IResult>> serviceCaller)
        {
            return new ViewResult<IPatientResultOverviewView>(() => new PatientPathologyOverviewViewModel(patient, serviceCaller));
        }

        /// <summary>
        /// The lab report of one microbiology result, shown with the given icon.
        /// </summary>
        public ViewResult GetPatientMicrobiologyLabReportView(IPatientInfo patient, IResult result, string iconKey)
        {
            return new ViewResult<IPatientLabReportView>(() => new PatientLabReportViewModel(patient, result, iconKey));
        }

        /// <summary>
        /// The lab report of one pathology result, shown with the given icon.
        /// </summary>
        public ViewResult GetPatientPathologyLabReportView(IPatientInfo patient, IResult result, string iconKey)
        {
            return new ViewResult<IPatientLabReportView>(() => new PatientLabReportViewModel(patient, result, iconKey));
        }
    }
}
