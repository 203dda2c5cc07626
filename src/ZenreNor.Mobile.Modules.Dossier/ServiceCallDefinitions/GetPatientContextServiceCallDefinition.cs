/*
 * Loads the core data that fills the patient context, using
 * GetPatientContextCoreDataForPatientAsync on the Core Data service, and returns it as a
 * collection at the Dynamic level. The definition takes no constructor arguments. The only inputs
 * to the query are a view built from the application view folder and the ProcessResults data
 * options. It implements ISupportsCache but exposes no cache inputs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.CoreData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions
{
    /// <summary>
    /// Define the <see cref="ICoreDataServiceAsync.GetPatientContextCoreDataForPatientAsync"/> in order to fill the patient context.
    /// </summary>
    internal class GetPatientContextServiceCallDefinition : HasCollectionServiceCallDefinition<ICoreDataServiceAsync>, ISupportsCache
    {
        /// <summary>
        /// Static, so it is built once for the type from ApplicationViewFolder and shared by every
        /// instance.
        /// </summary>
        private static string PatientContextView = ApplicationInfo.ApplicationViewFolder + "PatientContextCore";

        /// <inheritdoc cref="ServiceCallDefinition2.ResultClassId"/>
        protected override string ResultClassId { get; } = ObjectClassIds.DossierKerngegeven;

        /// <inheritdoc cref="ServiceCallDefinition2.Level"/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Dynamic;

        /// <summary>
        /// Returns null instead of a sequence of CacheInput, because nothing in this call varies
        /// per instance.
        /// </summary>
        public IEnumerable<CacheInput> Inputs => null;

        /// <inheritdoc cref="HasPagedCollectionServiceCallDefinition&lt;T, TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The variable holds the query options sent with the call; only the view and data
            // options are set, with no data template.
            var cacheOptions = CreateQueryOptions(context, viewName: PatientContextView, dataOptions: ServiceDataOptions.ProcessResults);
            return await GetService(context).GetPatientContextCoreDataForPatientAsync(cacheOptions);
        }
    }
}
