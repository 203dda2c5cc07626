/*
 * Exposes a repository call whose service caller resolves a collection of wards.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;

namespace ZenreNor.Mobile.Modules.Admittance.Publics.Repositories
{
    public interface IWardRepository : IRepository
    {
        /// <summary>
        /// The wards filter list is optional and defaults to null.
        /// </summary>
        IServiceCaller<IEnumerable<IWard>> WardServiceCaller(List<string> globalWardsFilter = null);
    }
}
