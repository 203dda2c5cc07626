using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Repositories
{
    /// <summary>
    /// Repository for input templates shared across modules.
    /// </summary>
    public interface ICommonObjectsRepository : IRepository
    {
        /// <summary>
        /// Sets up a service caller which retrieves input templates.
        /// </summary>
        /// <returns>The service caller to retrieve input templates.</returns>
        IServiceCaller<IEnumerable<IInputTemplate>> GetInputTemplatesServiceCaller(string dataTemplate = null, string viewName = null, IEnumerable<SortOption> sortOptions = null);

        /// <summary>
        /// Like GetInputTemplatesServiceCaller but for the user's own default templates; it takes
        /// no sort options.
        /// </summary>
        IServiceCaller<IEnumerable<IInputTemplate>> GetMyDefaultInputTemplatesServiceCaller(string dataTemplate = null, string viewName = null);
    }
}
