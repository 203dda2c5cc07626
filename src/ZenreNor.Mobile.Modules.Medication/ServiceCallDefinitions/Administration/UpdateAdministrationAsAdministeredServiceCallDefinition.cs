/*
 * Marks one administration as administered at a given time and returns the updated administration
 * object. An optional amount, batch number and scan type are sent with it. ExecuteCallAsync
 * creates view options for the administration template, turns on field and object validation, and
 * passes the stored values with those options to UpdateAdministrationAsAdministeredAsync. The
 * attributes declare the service operation and the data template the class needs.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.UpdateAdministrationAsAdministeredAsync))]
    [RequiresHasDataTemplate("AdministrationDataTemplate")]
    public class UpdateAdministrationAsAdministeredServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Light;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.NoCache;

        protected override string ResultClassId { get; } = "MEDICAT_DEELLST";
        private readonly HiXObjectReference _administrationId;
        private readonly DateTime _administrationDateTime;
        /// <summary>
        /// The amount is nullable, so a null amount is passed through as null rather than replaced
        /// by zero.
        /// </summary>
        private readonly double? _amount;
        private readonly string _batchNumber;
        private readonly HiXObjectReference _scanTypeId;

        public UpdateAdministrationAsAdministeredServiceCallDefinition(HiXObjectReference administrationId, DateTime administrationDateTime, double? amount, string batchNumber, HiXObjectReference scanTypeId)
        {
            _administrationId = administrationId;
            _administrationDateTime = administrationDateTime;
            _amount = amount;
            _batchNumber = batchNumber;
            _scanTypeId = scanTypeId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(
                context,
                "AdministrationDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "Administration");

            // Both validation flags must be set before the call, because the options object is
            // handed over with the request. No AccessionLog flag is given here, unlike in the Post
            // definitions.
            options.ValidateFields = true;
            options.ValidateObjects = true;

            return await GetService(context).UpdateAdministrationAsAdministeredAsync(
                _administrationId,
                _administrationDateTime,
                _amount,
                _batchNumber,
                _scanTypeId,
                options).ConfigureAwait(false);
        }
    }
}
