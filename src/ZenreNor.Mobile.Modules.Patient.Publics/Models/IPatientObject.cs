using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Navigation;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Models
{
    /// <summary>
    /// Represents an patient's dossier
    /// </summary>
    public interface IPatientObject : IPatientInfo, IPatientDossier
    {
        /// <summary>
        /// The current admittance of the patient
        /// </summary>
        IObjectModel CurrentAdmittance { get; }
    }
}
