using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A patient with the location the patient is at.
    /// </summary>
    public interface IPatientLocationInformationModel : IPatientInfo
    {
    }
}
