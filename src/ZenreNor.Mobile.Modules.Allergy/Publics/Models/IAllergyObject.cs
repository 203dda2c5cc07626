using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Allergy.Publics.Models
{
    /// <summary>
    /// One allergy record of a patient, as other modules see it.
    /// </summary>
    public interface IAllergyObject : IObjectModel
    {
    }
}
