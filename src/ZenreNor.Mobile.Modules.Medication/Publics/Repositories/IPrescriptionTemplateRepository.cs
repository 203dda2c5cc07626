using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Repositories
{
    /// <summary>
    /// The prescription templates.
    /// </summary>
    public interface IPrescriptionTemplateRepository : IRepository
    {
    }
}
