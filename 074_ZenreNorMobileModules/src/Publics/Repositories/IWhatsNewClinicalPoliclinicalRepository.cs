using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories
{
    /// <summary>
    /// The clinical/policlinical codes of the what's new filter.
    /// </summary>
    public interface IWhatsNewClinicalPoliclinicalRepository : IRepository
    {
        /// <summary>
        /// Gets the clinical/policlinical codes.
        /// </summary>
        IServiceCaller<IEnumerable<IWhatsNewClinicalPoliclinical>> GetClinicalPoliclinicalCodes();
    }
}
