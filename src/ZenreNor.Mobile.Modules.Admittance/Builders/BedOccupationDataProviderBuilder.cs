using ZenreNor.Mobile.Modules.Admittance.Classes;
using ZenreNor.Mobile.Modules.Admittance.DataProviders.Base;
using ZenreNor.Mobile.Modules.Admittance.Models;
using ZenreNor.Mobile.Modules.Admittance.Publics.Classes;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;

namespace ZenreNor.Mobile.Modules.Admittance.Builders
{
    /// <summary>
    /// Builder for constructing a <see cref="BaseBedOccupationWithoutOrganisationalUnitsDataProvider"/> specialized instance.
    /// </summary>
    /// <typeparam name="TDataProvider">
    /// The type of data provider to be built. Must extend from <see cref="BaseBedOccupationWithoutOrganisationalUnitsDataProvider"/>.
    /// Note: Cannot extend from <see cref="BaseBedOccupationDataProvider"/> because that will require the
    /// <see cref="OrganisationalUnitsFilter"/> to be given, but its not supported for this builder.
    /// </typeparam>
    internal class BedOccupationDataProviderBuilder<TDataProvider> where TDataProvider : BaseBedOccupationWithoutOrganisationalUnitsDataProvider, new()
    {
        /// <summary>
        /// The data provider to be build.
        /// </summary>
        private TDataProvider DataProvider { get; }

        private BedOccupationDataProviderBuilder(IBedOccupationFilter bedOccupationFilter)
        {
            // The filter is set at construction, so every built provider has one before any With
            // call.
            DataProvider = new TDataProvider { BedOccupationFilter = bedOccupationFilter };
        }

        /// <summary>
        /// Creates a new type <see cref="BedOccupationDataProviderBuilder{TDataProvider}"/> instance.
        /// </summary>
        /// <param name="bedOccupationFilter">
        /// The <see cref="IBedOccupationFilter"/> to be set on the <see cref="DataProvider"/>
        /// created by the builder.
        /// </param>
        /// <returns>A new instance of type <see cref="BedOccupationDataProviderBuilder{TDataProvider}"/>.</returns>
        public static BedOccupationDataProviderBuilder<TDataProvider> Create(IBedOccupationFilter bedOccupationFilter)
        {
            return new BedOccupationDataProviderBuilder<TDataProvider>(bedOccupationFilter);
        }

        /// <summary>
        /// Sets the callback that is invoked when the bed occupation result changes.
        /// </summary>
        /// <param name="onBedOccupationResultChanged">The callback.</param>
        /// <returns>The <see cref="BedOccupationDataProviderBuilder{TDataProvider}"/>.</returns>
        public BedOccupationDataProviderBuilder<TDataProvider> WithOnBedOccupationResultChanged(
            Action<BedOccupationResult> onBedOccupationResultChanged)
        {
            DataProvider.OnBedOccupationResultChanged = onBedOccupationResultChanged;
            return this;
        }

        /// <summary>
        /// Sets the function that converts the bed occupation result.
        /// </summary>
        /// <param name="bedOccupationResultConvertFunc">The convert function.</param>
        /// <returns>The <see cref="BedOccupationDataProviderBuilder{TDataProvider}"/>.</returns>
        public BedOccupationDataProviderBuilder<TDataProvider> WithBedOccupationResultConvertFunc(
            Func<BedOccupationResult, object> bedOccupationResultConvertFunc)
        {
            DataProvider.BedOccupationResultConvertFunc = bedOccupationResultConvertFunc;
            return this;
        }

        /// <summary>
        /// Builds the <see cref="DataProvider"/> .
        /// </summary>
        /// <returns>The data provider built <see cref="DataProvider"/> . </returns>
        public TDataProvider Build()
        {
            // Returns the same instance each time; calling Build twice does not give a separate
            // provider.
            return DataProvider;
        }
    }
}
