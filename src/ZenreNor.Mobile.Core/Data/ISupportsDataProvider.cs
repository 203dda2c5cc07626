using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Interface to check if the service call supports a data provider.
    /// </summary>
    public interface ISupportsDataProvider
    {
        /// <summary>
        /// Retrieves the data provider.
        /// </summary>
        Task<DataProvider> RetrieveDataProviderAsync();
    }
}
