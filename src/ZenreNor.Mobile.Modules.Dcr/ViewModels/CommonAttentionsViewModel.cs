using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dcr.ViewModels
{
    /// <summary>
    /// Presents the shared attention points of a patient, loaded through a single service caller.
    /// </summary>
    public class CommonAttentionsViewModel : CollectionViewModel<ICommonAttention>, ISupportsDataProvider
    {
        #region Fields

        private readonly IServiceCaller<IEnumerable<ICommonAttention>> _commonAttentionsServiceCaller;

        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonAttentionsViewModel"/> class.
        /// </summary>
        public CommonAttentionsViewModel(IServiceCaller<IEnumerable<ICommonAttention>> serviceCaller)
        {
            // A null argument falls back to the common attentions caller of the DCR repository,
            // which must be registered before this constructor runs.
            _commonAttentionsServiceCaller = serviceCaller ?? RepositoryService.GetRepository<IDcrRepository>().GetCommonAttentionsServiceCaller();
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
            yield return this;
        }

        #endregion
        #region IDataProviderProvider
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The same stored caller is reused on every retrieval, so a refresh executes it again
            // rather than building a new one.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(_commonAttentionsServiceCaller));
        }
        #endregion
    }
}
