using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Admittance.Repositories;
using IDataProvider = ZenreNor.Mobile.Core.Data.ISupportsDataProvider;

namespace ZenreNor.Mobile.Modules.Admittance.DataProviders.Base
{
    /// <summary>
    /// Abstract class for the key figure bed occupation without the use of OrganisationalUnits.
    /// Inherited classes need implementation for the constructor.
    /// </summary>
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global", Justification = "To make it extensible.")]
    [SuppressMessage(
        "ReSharper",
        "UnusedAutoPropertyAccessor.Global",
        Justification = "All bed occupation key figures use these.")]
    [SuppressMessage(
        "ReSharper",
        "AutoPropertyCanBeMadeGetOnly.Global",
        Justification = "This is for subclasses to customize when necessary.")]
    [SuppressMessage(
        "ReSharper",
        "UnusedAutoPropertyAccessor.Global",
        Justification = "This is for subclasses to customize when necessary.")]
    internal abstract class BaseBedOccupationWithoutOrganisationalUnitsDataProvider : BaseDataProvider, IBedOccupationDataProvider
    {
        /// <summary>
        /// Both lists start empty rather than null so bindings read an empty collection before the
        /// first retrieval.
        /// </summary>
        private IEnumerable<IBedOccupationObject> _bedOccupations = new List<IBedOccupationObject>();
        
        private IEnumerable<IBedOccupationObject> _myBedOccupations = new List<IBedOccupationObject>();

        /// <summary>
        /// Method to determine the specific servicecaller for bed occupation.
        /// </summary>
        protected abstract IServiceCaller DetermineServiceCaller();

        /// <summary>
        /// Method to get the <see cref="BedOccupationResult"/> from the data source.
        /// This is for subclasses to customize when necessary.
        /// </summary>
        /// <param name="dataSource">The data source to provide the bed occupation result from.</param>
        protected abstract BedOccupationResult GetBedOccupationResult(object dataSource);

        /// <summary>
        /// Retrieves the bed occupation repository.
        /// </summary>
        protected BedOccupationRepository BedOccupationRepository
            => (BedOccupationRepository) RepositoryService.GetRepository<IBedOccupationRepository>();

        /// <inheritdoc />
        public IBedOccupationFilter BedOccupationFilter { get; set; }

        /// <inheritdoc />
        public IEnumerable<IBedOccupationObject> BedOccupations
        {
            // Assigning through the setter always raises PropertyChanged, even when the same
            // instance is assigned again.
            get => _bedOccupations;
            set
            {
                _bedOccupations = value;
                RaisePropertyChanged(nameof(BedOccupations));
            }
        }

        /// <inheritdoc />
        public IEnumerable<IBedOccupationObject> MyBedOccupations
        {
            get => _myBedOccupations;
            set
            {
                _myBedOccupations = value;
                RaisePropertyChanged(nameof(MyBedOccupations));
            }
        }

        /// <inheritdoc />
        public Action<BedOccupationResult> OnBedOccupationResultChanged { get; internal set; }

        /// <inheritdoc />
        public Func<BedOccupationResult, object> BedOccupationResultConvertFunc { get; internal set; }

        /// <inheritdoc />
        public override async Task<ZenreNor.Mobile.Core.Data.DataProvider> RetrieveDataProviderAsync()
        {
            // A null caller means the filter is incomplete; no request is made and the
            // retrieval-not-initiated status is returned instead.
            var serviceCaller = DetermineServiceCaller();
            return serviceCaller == null
                ? await ProcessEmptyServiceCallerAsync()
                : DataProvider.CreateWithServiceCallerStatus(
                    serviceCaller,
                    obj => ConvertBedOccupationResult(obj));
        }

        /// <summary>
        /// Converts bed occupation result (final step before value is used in the view).
        /// This is for subclasses to customize when necessary.
        /// </summary>
        /// <param name="dataSource">The data source to provide the bed occupation result from.</param>
        protected object ConvertBedOccupationResult(object dataSource)
        {
            // The callback runs before conversion, so listeners see every result even when a
            // convert function replaces the displayed value.
            var result = GetBedOccupationResult(dataSource);
            // If the convert function returns null, the value falls back to result.Occupation, so
            // a convert function cannot yield null to the view.
            OnBedOccupationResultChanged?.Invoke(result);

            // Do we have a return value derived from the result?
            return BedOccupationResultConvertFunc?.Invoke(result) ?? result.Occupation;
        }

        /// <summary>
        /// Method to process an empty servicecaller (is called when the retrieval of data is complete (if serviceCaller argument is null).
        /// This is for subclasses to customize when necessary.
        /// </summary>
        /// <returns>Returns a task containing a new DataProvider equal to the current state.</returns>
        protected virtual Task<DataProvider> ProcessEmptyServiceCallerAsync()
        {
            // Listeners get an empty result rather than no call, so figures shown from a previous
            // filter are reset.
            OnBedOccupationResultChanged?.Invoke(new BedOccupationResult());
            return Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus());
        }
    }
}
