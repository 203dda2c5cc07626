using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories
{
    /// <summary>
    /// The clinical/policlinical codes of the what's new filter.
    /// </summary>
    public interface IWhatsNewClinicalPoliclinicalRepository : IRepository
    {
    }
}
