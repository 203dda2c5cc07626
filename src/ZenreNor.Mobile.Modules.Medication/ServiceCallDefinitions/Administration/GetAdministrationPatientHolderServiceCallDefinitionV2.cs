/*
 * Makes the same call as GetAdministrationPatientHolderServiceCallDefinition, fetching the patient
 * holder object of class MEDICAT_SORTEDPAT for a start/stop window, but it declares and requests
 * AdministrationPatientHolderDataTemplateV2.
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
    /// The required operation is the same GetAdministrationPatientHolderAsync as in the unsuffixed
    /// class. The two classes differ only in which data template they depend on.
    /// </summary>
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrationPatientHolderAsync")]
    [RequiresHasDataTemplate("AdministrationPatientHolderDataTemplateV2")]
    public class GetAdministrationPatientHolderServiceCallDefinitionV2 : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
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

        public GetAdministrationPatientHolderServiceCallDefinitionV2(DateTime startDateTime, DateTime stopDateTime)
        {
            _startDateTime = startDateTime;
            _stopDateTime = stopDateTime;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // ServiceDataOptions.None and the AdministrationPatientHolder view path are identical
            // to the unsuffixed class, and the continuation likewise uses ConfigureAwait(false).
            var viewOptions = CreateViewOptions(context, "AdministrationPatientHolderDataTemplateV2",
                ApplicationInfo.ApplicationViewFolder + "AdministrationPatientHolder", ServiceDataOptions.None);

            return await GetService(context).GetAdministrationPatientHolderAsync(_startDateTime, _stopDateTime, viewOptions).ConfigureAwait(false);
        }
    }
}
