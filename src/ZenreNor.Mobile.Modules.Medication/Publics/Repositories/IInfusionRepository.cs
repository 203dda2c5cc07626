using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Repositories
{
    /// <summary>
    /// The infusions of patients.
    /// </summary>
    public interface IInfusionRepository : IRepository
    {
    }
}
