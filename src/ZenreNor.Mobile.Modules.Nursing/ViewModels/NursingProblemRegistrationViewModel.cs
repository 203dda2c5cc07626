using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Repositories;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    /// <summary>
    /// Shows the nursing problem registrations view for the current user.
    /// </summary>
    /// <seealso cref="CollectionViewModel{INursingProblemRegistrationCategory}" />
    [DataProvider]
    public class NursingProblemRegistrationViewModel : CollectionViewModel<INursingProblemRegistrationCategory>, ISupportsDataProvider
    {
        public INursingView NursingView { get; set; }

        public NursingProblemRegistrationViewModel()
        {
            // Grouped mode; the categories act as the group headers of the collection.
            IsGrouped = true;
        }

        /// <summary>
        /// Initializes the data used by the <c>ViewModel</c> instance.
        /// </summary>
        /// <returns>The task representing the async operation.</returns>
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            // Must follow the base initialization so that NursingView is set before data retrieval
            // checks it.
            await SetNursingViewAsync();
        }

        protected async Task SetNursingViewAsync()
        {
            IEnumerable<INursingView> serviceCallerResult =
                (await RepositoryService.GetRepository<INursingReportRepository>().
                    GetMyNursingProblemViewsServiceCaller().ExecuteAsync()).Result;

            // Only the first returned view is used; a null or empty result leaves NursingView
            // null.
            NursingView = serviceCallerResult?.FirstOrDefault();
        }

        #region ISupportsDataProvider members

        /// <summary>
        /// Returns a collection of the <c>DataProviderItem</c> instances for this <c>ViewModel</c> instance.
        /// </summary>
        /// <returns>A collection of the <c>DataProviderItem</c> instances.</returns>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // Small hack to force the DataProvider to be attributed in the base class.
            yield return this;
        }

        /// <summary>
        /// Retrieves the data provider.
        /// </summary>
        /// <returns>The task representing the async operation.</returns>
        public virtual Task<DataProvider> RetrieveDataProviderAsync()
        {
            // No nursing view is set yet.
            if (NursingView == null)
            {
                // Returns a canceled status rather than an error, so a user with no nursing view
                // simply gets an empty list.
                return Task.FromResult(DataProvider.CreateWithCanceledStatus());
            }

            // Null is passed as the second argument, so no extra restriction is applied to the
            // categories.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(
                NursingReportRepository.Instance.GetNursingProblemRegistrationCategoriesServiceCaller(
                    NursingView.ObjectId, null)));
        }

        #endregion
    }
}
