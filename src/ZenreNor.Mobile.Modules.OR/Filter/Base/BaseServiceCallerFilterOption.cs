using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;

namespace ZenreNor.Mobile.Modules.OR.Filter.Base
{
    public abstract class BaseServiceCallerFilterOption<T, TServiceCaller> : BaseFilterOption<T>, IBaseServiceCallerFilterOption<T, TServiceCaller>
    {
        #region Fields

        private IServiceCaller<IEnumerable<TServiceCaller>> _serviceCaller;

        #endregion

        #region Abstract properties

        /// <summary>
        /// Key to use for the id of the object.
        /// </summary>
        protected abstract string IdField { get; }

        /// <summary>
        /// Key to use for the selected title.
        /// </summary>
        protected abstract string FilterTitleField { get; }

        #endregion

        #region Abstract methods

        /// <summary>
        /// Retrieves the title based on the value of the FilterTitleField
        /// </summary>
        /// <returns>Title of the object in T</returns>
        protected abstract string GetDisplayValue();

        #endregion

        protected BaseServiceCallerFilterOption(IBaseFilter filterData,
            IServiceCaller<IEnumerable<TServiceCaller>> serviceCaller) : base(filterData)
        {
            // The caller is only set here and is not checked for null, while
            // InitializeServiceCallerAsync dereferences it.
            ServiceCaller = serviceCaller;
        }

        #region Properties

        /// <inheritdoc />
        public IServiceCaller<IEnumerable<TServiceCaller>> ServiceCaller
        {
            get => _serviceCaller;
            private set
            {
                _serviceCaller = value;
                RaisePropertyChanged(nameof(ServiceCaller));
            }
        }

        /// <inheritdoc />
        public override string SelectedTitle => GetDisplayValue();

        #endregion

        #region Service caller

        /// <inheritdoc />
        public virtual async Task InitializeServiceCallerAsync()
        {
            // Make sure that the data source is loaded
            if (ServiceCaller.RetrievalStatus == DataRetrievalStatus.DataRetrievalNotInitiated)
            {
                await ServiceCaller.ExecuteAsync();
            }
        }

        #endregion

        #region Protected functionality

        /// <summary>
        /// Get the display value of a given object model
        /// </summary>
        /// <param name="objectModel">Object to get the display value of</param>
        /// <returns>Display value of the title field, or null if absent</returns>
        protected string GetTitleForObjectModel(ObjectModel objectModel)
        {
            // The null-conditional gives null when the field exists but has no value; a missing
            // field depends on the indexer.
            return objectModel[FilterTitleField]?.DisplayValue;
        }

        #endregion
    }
}
