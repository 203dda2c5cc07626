/*
 * Fetches one administration for a dosage-on-time reference and time window only, without the
 * prescription and mutation arguments that GetAdministrationForDosageOnTimeServiceCallDefinition
 * sends. The three constructor arguments are stored and, when ExecuteCallAsync runs, forwarded
 * with view options for AdministrationDataTemplate and the Administration view, with field and
 * object validation switched on.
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
    /// Unlike its sibling, this class carries no RequiresHasOperation or RequiresHasDataTemplate
    /// attribute, though it uses the same template name.
    /// </summary>
    public class GetAdministrationForDosageOnTimeWithoutRefreshConstraintsServiceCallDefinition : HasObjectServiceCallDefinition<global::ZenreNor.PlatformServices.Medication.Contracts.IAdministrationServiceAsync>
    {
        /// <summary>
        /// These fields are not declared readonly, but they are assigned only in the constructor.
        /// </summary>
        private HiXObjectReference _dosageOnTimeId;
        private DateTime _startDateTime;
        private DateTime _stopDateTime;

        protected override string ResultClassId
        {
            get
            {
                return "MEDICAT_DEELLST";
            }
        }

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.NonCatchingNonTransactional;
            }
        }

        public GetAdministrationForDosageOnTimeWithoutRefreshConstraintsServiceCallDefinition(HiXObjectReference dosageOnTimeId, DateTime startDateTime, DateTime stopDateTime)
        {
            _dosageOnTimeId = dosageOnTimeId;
            _startDateTime = startDateTime;
            _stopDateTime = stopDateTime;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, "AdministrationDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "Administration", ServiceDataOptions.None);
            viewOptions.ValidateFields = true;
            viewOptions.ValidateObjects = true;


            // This await has no ConfigureAwait(false), so the continuation resumes on the captured
            // context, if there is one.
            return await GetService(context).GetAdministrationForDosageOnTimeWithoutRefreshConstraintsAsync(_dosageOnTimeId, _startDateTime, _stopDateTime, viewOptions);
        }
    }
}
