using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A template a prescription can be made from.
    /// </summary>
    public interface IPrescriptionTemplateModel : IObjectModel
    {
    }
}
