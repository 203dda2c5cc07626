/*
 * Fetches the collection of administration motivations configured for a location from
 * IAdministrationConfigurationServiceAsync, using query options built for the
 * AdministrationMotivation view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
    [RequiresHasOperation(typeof(IAdministrationConfigurationServiceAsync), "GetAdministrationMotivationsForLocationAsync")]
    public class GetAdministrationMotivationsForLocationServiceCallDefinition : HasCollectionServiceCallDefinition<IAdministrationConfigurationServiceAsync>
    {
        private readonly HiXObjectReference _locationId;

        /// <summary>
        /// This is the one definition among these administration calls that uses
        /// CatchingNonTransactional; every other one uses NonCatchingNonTransactional.
        /// </summary>
        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.CatchingNonTransactional;
            }
        }

        protected override string ResultClassId
        {
            get
            {
                return
                    "MEDICAT_TOEDMOTI";
            }
        }

        public GetAdministrationMotivationsForLocationServiceCallDefinition(HiXObjectReference locationId)
        {
            _locationId = locationId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // An empty template name is passed, in line with the absence of a
            // RequiresHasDataTemplate attribute on this class. Only the operation is declared as
            // required. The location reference goes to the service unchanged.
            ServiceQueryOptions sqo = CreateQueryOptions(context, string.Empty,
                ApplicationInfo.ApplicationViewFolder + "AdministrationMotivation", ServiceDataOptions.None);
            return await GetService(context).GetAdministrationMotivationsForLocationAsync(_locationId, sqo).ConfigureAwait(false);
        }
    }
}
