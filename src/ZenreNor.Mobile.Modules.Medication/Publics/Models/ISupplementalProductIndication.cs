using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// An indication for a supplemental (expensive) product.
    /// </summary>
    public interface ISupplementalProductIndication : IObjectModel
    {
    }
}
