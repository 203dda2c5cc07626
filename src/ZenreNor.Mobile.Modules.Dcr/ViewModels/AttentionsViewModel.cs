using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dcr.ViewModels
{
    /// <summary>
    /// ViewModel that presents a collection of <see cref="IAttention"/>
    /// </summary>
    /// <seealso cref="CollectionViewModel{T}" />
    /// <seealso cref="ISupportsDataProvider" />
    public class AttentionsViewModel : CollectionViewModel<IAttention>, ISupportsDataProvider
    {
        #region Fields
        private readonly IServiceCaller<IEnumerable<IAttention>> _myServiceCaller;
        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AttentionsViewModel"/> class.
        /// </summary>
        public AttentionsViewModel(IServiceCaller<IEnumerable<IAttention>> serviceCaller)
        {
            // A caller passed in takes precedence; only a null argument falls back to the
            // attentions caller of the primary care repository, which must already be registered.
            _myServiceCaller = serviceCaller ?? RepositoryService.GetRepository<IPrimaryCareRepository>().GetAttentionsServiceCaller();
        }
        #endregion
        #region Overrides of ViewModel
        /// <summary>
        ///     Implementations of the <see cref="T:ZenreNor.Mobile.Core.Mvvm.ViewModel" /> class should return and use this instead
        ///     of exposing the <see cref="P:ZenreNor.Mobile.Core.Data.ISupportsDataProvider.DataProvider" /> property directly
        /// </summary>
        /// <returns>
        ///     All <see cref="T:ZenreNor.Mobile.Core.Data.ISupportsDataProvider" /> instances exposed by the
        ///     <see cref="T:ZenreNor.Mobile.Core.Mvvm.ViewModel" />.
        /// </returns>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // The view model is its own and only data provider, so data loading always goes
            // through RetrieveDataProviderAsync.
            yield return this;
        }
        #endregion

        #region IDataProviderProvider
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Nothing is awaited here; the provider wraps the same service caller on every call
            // and reports that caller's status.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(_myServiceCaller));
        }
        #endregion
    }
}
