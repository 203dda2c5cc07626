/*
 * Fetches the administration patient holder object for a start/stop window, with no patient or
 * location argument, using view options for template AdministrationPatientHolderDataTemplateV3.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrationPatientHolderAsync")]
    [RequiresHasDataTemplate("AdministrationPatientHolderDataTemplateV3")]
    public class GetAdministrationPatientHolderServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        /// <summary>
        /// The window is the only input, and both bounds go to the service unchanged.
        /// </summary>
        private readonly DateTime _startDateTime;
        private readonly DateTime _stopDateTime;

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.NonCatchingNonTransactional; }
        }

        protected override string ResultClassId
        {
            get { return "MEDICAT_SORTEDPAT"; }
        }

        public GetAdministrationPatientHolderServiceCallDefinition(DateTime startDateTime, DateTime stopDateTime)
        {
            _startDateTime = startDateTime;
            _stopDateTime = stopDateTime;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // This class requests template V3, while
            // GetAdministrationPatientHolderServiceCallDefinitionV2 requests V2. Both call the
            // same operation with the same AdministrationPatientHolder view and
            // ServiceDataOptions.None. The template name is therefore the only difference, and it
            // must stay in step with the attribute above.
            var viewOptions = CreateViewOptions(context, "AdministrationPatientHolderDataTemplateV3",
                ApplicationInfo.ApplicationViewFolder + "AdministrationPatientHolder", ServiceDataOptions.None);

            return await GetService(context).GetAdministrationPatientHolderAsync(_startDateTime, _stopDateTime, viewOptions).ConfigureAwait(false);
        }
    }
}
