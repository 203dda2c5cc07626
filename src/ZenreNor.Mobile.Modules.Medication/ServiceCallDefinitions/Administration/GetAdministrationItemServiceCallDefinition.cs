/*
 * Fetches a single administration item for an administration reference within a start/stop window,
 * returning an object of class MEDICAT_ADMINITEM. ExecuteCallAsync builds query options rather
 * than view options for AdministrationItemDataTemplateV2 with ServiceDataOptions.Custom. It then
 * passes those options, together with the stored fields, to GetAdministrationItemAsync.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrationItemAsync")]
    [RequiresHasDataTemplate("AdministrationItemDataTemplateV2")]
    public class GetAdministrationItemServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        /// <summary>
        /// The field is named _administration but holds the administrationId constructor argument;
        /// it and the two times are mutable yet assigned only in the constructor.
        /// </summary>
        private HiXObjectReference _administration;
        private DateTime _startDateTime;
        private DateTime _stopDateTime;

        protected override string ResultClassId
        {
            get
            {
                return "MEDICAT_ADMINITEM";
            }
        }

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.NonCatchingNonTransactional;
            }
        }

        public GetAdministrationItemServiceCallDefinition(HiXObjectReference administrationId, DateTime startDateTime, DateTime stopDateTime)
        {
            _administration = administrationId;
            _startDateTime = startDateTime;
            _stopDateTime = stopDateTime;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // This template literal must match the RequiresHasDataTemplate attribute on the class;
            // the view path is the folder prefix plus AdministrationItem.
            var queryOptions = CreateQueryOptions(context, "AdministrationItemDataTemplateV2",
                ApplicationInfo.ApplicationViewFolder + "AdministrationItem", ServiceDataOptions.Custom);

            return await GetService(context).GetAdministrationItemAsync(_administration, _startDateTime, _stopDateTime, queryOptions);
        }
    }
}
