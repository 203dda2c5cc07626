using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories
{
    public interface ISystemRepository : IRepository
    {
        /// <summary>
        /// Maps a raw exchange object to the model type that matches its data.
        /// </summary>
        IObjectModel GetSpecificModelForExchangeObject(ExchangeObject dataSource);

        /// <summary>
        /// Creates Physician and adds it to ModelCache.
        /// </summary>
        /// <param name="obj"> Dataobject to create Physician from.</param>
        IPhysician CreatePhysician(ExchangeObject obj);
        /// <summary>
        /// Get a serviceCaller for physicians.
        /// </summary>
        IServiceCaller<IEnumerable<IPhysician>> GetInputContextPhysiciansServiceCaller(string viewName = null);

        /// <summary>
        /// Same signature as the objects provider source, but this interface does not inherit it.
        /// </summary>
        HiXObjectReference GetObjectsProviderId();
    }
}
