/*
 * Fetches one administration by reference alone, without the time window, prescription and
 * mutation arguments of GetAdministrationServiceCallDefinition, and returns an object of class
 * MEDICAT_DEELLST.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
    /// <summary>
    /// No RequiresHasOperation or RequiresHasDataTemplate attribute is declared here, although the
    /// call uses AdministrationDataTemplate.
    /// </summary>
    public class GetAdministrationWithoutRefreshConstraintsServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        /// <summary>
        /// Not declared readonly, but assigned only in the constructor.
        /// </summary>
        private HiXObjectReference _administrationId;

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.NonCatchingNonTransactional;
            }
        }

        protected override string ResultClassId
        {
            get
            {
                return "MEDICAT_DEELLST";
            }
        }

        public GetAdministrationWithoutRefreshConstraintsServiceCallDefinition(HiXObjectReference administrationId)
        {
            _administrationId = administrationId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the validated variants, this builds query options with
            // ServiceDataOptions.Custom and sets no validation flags; the await below has no
            // ConfigureAwait(false).
            var queryOptions = CreateQueryOptions(context, "AdministrationDataTemplate", ApplicationInfo.ApplicationViewFolder + "Administration", ServiceDataOptions.Custom);

            return await GetService(context).GetAdministrationWithoutRefreshConstraintsAsync(_administrationId, queryOptions);
        }
    }
}
