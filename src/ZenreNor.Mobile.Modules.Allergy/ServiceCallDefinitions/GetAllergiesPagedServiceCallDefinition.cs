/*
 * Defines the paged allergy query. Results carry class id ALLERGIE_ALLERGIE, and each call asks
 * the allergy service for allergies using the AllergyDataTemplate data template and the
 * PatientAllergyList view under the application view folder.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Allergy.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Allergy.ServiceCallDefinitions
{
    internal class GetAllergiesPagedServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IAllergyServiceAsync>, ISupportsCache
    {
        /// <summary>
        /// This field is public, static and mutable, and ResultClassId copies its value once when
        /// each definition is constructed.
        /// </summary>
        public static string AllergyClassId = "ALLERGIE_ALLERGIE";
        private const string DataTemplate = "AllergyDataTemplate";
        /// <summary>
        /// Built per instance from ApplicationInfo.ApplicationViewFolder when the definition is
        /// constructed.
        /// </summary>
        private readonly string PatientAllergyView = ApplicationInfo.ApplicationViewFolder + "PatientAllergyList";

        protected override string ResultClassId { get; } = AllergyClassId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Scalability;

        IEnumerable<CacheInput> ISupportsCache.Inputs => null;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, DataTemplate, PatientAllergyView,
                ServiceDataOptions.IncludeDataServices);

            // The same arguments as the unpaged definition, so the two queries differ only in
            // their base class.
            return await GetService(context).GetAllergiesAsync(false, queryOptions);
        }
    }
}
