using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.DataProviders.Base
{
    /// <summary>
    /// Abstract class for all the KeyFigure DataProviders.
    /// </summary>
    public abstract class BaseDataProvider : Notifier, ISupportsDataProvider
    {
        /// <inheritdoc />
        public abstract Task<DataProvider> RetrieveDataProviderAsync();

        /// <inheritdoc />
        public abstract Task<bool> IsAvailableAsync();

        /// <summary>
        /// Service to provide access to repositories.
        /// </summary>
        protected IRepositoryService RepositoryService
            => ZenreNor.Mobile.Core.ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// The service which gets resources and convert them.
        /// </summary>
        protected IResourceService ResourceService => ZenreNor.Mobile.Core.ServiceLocator.Default.GetService<IResourceService>();
    }
}
