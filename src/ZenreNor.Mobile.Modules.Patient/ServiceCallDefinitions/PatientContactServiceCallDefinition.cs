/*
 * Defines the network call that fetches patient contacts. It builds query options for the contacts
 * view, asks for descriptions and passes the options to GetPatientContactsAsync. The raw
 * collection it returns is what the contact repository's caller, typed with PatientContactObject,
 * turns into contacts.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Patient.Models;
using ZenreNor.PlatformServices.Patient.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPatientServiceAsync), "GetPatientContactsAsync")]
    internal class PatientContactServiceCallDefinition : HasCollectionServiceCallDefinition<IPatientServiceAsync>, ISupportsCache
    {
        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Network;

        /// <inheritdoc />
        IEnumerable<CacheInput> ISupportsCache.Inputs => null;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "PATIENT_OBJREL";
        

		/// <summary>
		/// Computed once when the type is initialised, from the application view folder followed by
		/// the view name.
		/// </summary>
		private static readonly string PatientContactsView = string.Concat(ApplicationInfo.ApplicationViewFolder, "PatientContacts");

        private static bool? _functionExists = null;

        /// <summary>
        /// Retrieves the patient contacts using the patient contacts view.
        /// </summary>
        /// <returns>The collection of patient contacts.</returns>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions queryOptions =
                CreateQueryOptions(context, null, PatientContactsView, ServiceDataOptions.IncludeDescription);

            // The service result is returned unchanged, with no filtering or mapping in this
            // definition.
            return await GetService(context).GetPatientContactsAsync(queryOptions);
        }

       
    }
}
