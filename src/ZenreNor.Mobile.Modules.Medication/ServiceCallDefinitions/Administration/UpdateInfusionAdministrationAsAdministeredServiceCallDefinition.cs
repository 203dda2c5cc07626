/*
 * Marks an infusion administration as administered and returns the updated administration object.
 * It sends a time, four optional infusion values, a batch number and a scan type. The constructor
 * only stores the eight arguments. ExecuteCallAsync creates view options for the administration
 * template, enables field and object validation, and forwards the values in the same order to
 * UpdateInfusionAdministrationAsAdministeredAsync.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.UpdateInfusionAdministrationAsAdministeredAsync))]
    [RequiresHasDataTemplate("AdministrationDataTemplate")]
    public class UpdateInfusionAdministrationAsAdministeredServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Light;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.NoCache;

        protected override string ResultClassId { get; } = "MEDICAT_DEELLST";
        private readonly HiXObjectReference _administrationId;
        private readonly DateTime _administrationDateTime;
        /// <summary>
        /// These four values are nullable, unlike in the Post infusion definition. Any of them can
        /// be left out by passing null, and the null is sent as is.
        /// </summary>
        private readonly double? _rate;
        private readonly double? _dosage;
        private readonly double? _totalDosage;
        private readonly double? _volume;
        private readonly string _batchNumber;
        /// <summary>
        /// The scan type is passed through unchanged; null is not replaced here.
        /// </summary>
        private readonly HiXObjectReference _scanTypeId;

        public UpdateInfusionAdministrationAsAdministeredServiceCallDefinition(
            HiXObjectReference administrationId,
            DateTime administrationDateTime,
            double? rate,
            double? dosage,
            double? totalDosage,
            double? volume,
            string batchNumber,
            HiXObjectReference scanTypeId)
        {
            _administrationId = administrationId;
            _administrationDateTime = administrationDateTime;
            _rate = rate;
            _dosage = dosage;
            _totalDosage = totalDosage;
            _volume = volume;
            _batchNumber = batchNumber;
            _scanTypeId = scanTypeId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var option = CreateViewOptions(
                context,
                "AdministrationDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "Administration");

            // Both flags are set before the call so they go out with this request.
            option.ValidateFields = true;
            option.ValidateObjects = true;

            // Rate, dosage, totalDosage and volume are all double?, so swapping two of them
            // compiles without error. Keep this order identical to the constructor's.
            return await GetService(context).UpdateInfusionAdministrationAsAdministeredAsync(
                _administrationId,
                _administrationDateTime,
                _rate,
                _dosage,
                _totalDosage,
                _volume,
                _batchNumber,
                _scanTypeId,
                option).ConfigureAwait(false);
        }
    }
}
