/*
 * Marks one administration as not administered at a given time and returns the updated
 * administration object. Only the reference and the time are stored. ExecuteCallAsync builds view
 * options for the administration template, enables field and object validation, and passes all
 * three to UpdateAdministrationAsNotAdministeredAsync.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.UpdateAdministrationAsNotAdministeredAsync))]
    [RequiresHasDataTemplate("AdministrationDataTemplate")]
    public class UpdateAdministrationAsNotAdministeredServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Light;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.NoCache;

        protected override string ResultClassId { get; } = "MEDICAT_DEELLST";
        private readonly HiXObjectReference _administrationId;
        /// <summary>
        /// The time is stored and passed without conversion; this class does not change its
        /// DateTime kind.
        /// </summary>
        private readonly DateTime _administrationDateTime;

        public UpdateAdministrationAsNotAdministeredServiceCallDefinition(HiXObjectReference administrationId, DateTime administrationDateTime)
        {
            _administrationId = administrationId;
            _administrationDateTime = administrationDateTime;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var option = CreateViewOptions(
                context,
                "AdministrationDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "Administration");

            // Both flags are set on the options object before it is passed, so they apply to this
            // request. No AccessionLog flag is set.
            option.ValidateFields = true;
            option.ValidateObjects = true;

            // With ConfigureAwait(false), the continuation does not return to the caller's
            // context.
            return await GetService(context).UpdateAdministrationAsNotAdministeredAsync(
                _administrationId,
                _administrationDateTime,
                option).ConfigureAwait(false);
        }
    }
}
