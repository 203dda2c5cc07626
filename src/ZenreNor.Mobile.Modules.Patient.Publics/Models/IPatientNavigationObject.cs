using System;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Models
{
    /// <summary>
    /// Defines objects that can be configured to be shown in the patient navigation menu. Configure the object using the mobiel configuration area.
    /// </summary>
    public interface IPatientNavigationObject
    {
        /// <summary>
        /// Gets the descriptive name of this patient navigation object.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a function that can be used to create a new View-ViewModel relationship to a patient
        /// </summary>
        /// <returns>A new View-ViewModel relationship to a patient</returns>
        Func<IPatientInfo, IViewViewModelPair> DetailsViewViewModelPair { get; }
    }
}
