using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for lab templates.
    /// </summary>
    public interface ILabTemplateRepository : IRepository
    {
        /// <summary>
        /// The template the user chose for the lab overview.
        /// </summary>
        HiXObjectReference GetSelectedTemplateForUser();

        /// <summary>
        /// A caller for the lab templates.
        /// </summary>
        IServiceCaller<IEnumerable<ITemplate>> LabTemplateServiceCaller();
    }
}
