using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Modules.Agenda.DataProviders.Base
{
    /// <inheritdoc />
    internal abstract class BaseDataProvider : Core.Data.ISupportsDataProvider
    {
        /// <summary>
        /// Provides access to the module's repositories
        /// </summary>
        protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        ///     Service which provides access to resources
        /// </summary>
        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <inheritdoc />
        public abstract Task<Core.Data.DataProvider> RetrieveDataProviderAsync();
    }
}
