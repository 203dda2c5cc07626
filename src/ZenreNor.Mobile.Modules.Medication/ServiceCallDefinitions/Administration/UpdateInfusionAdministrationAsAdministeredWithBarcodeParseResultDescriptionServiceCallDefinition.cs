/*
 * Does the same infusion administered update as the plain variant, extended with a barcode parse
 * result description as the last value before the options. The constructor stores nine arguments.
 * ExecuteCallAsync builds view options for the administration template and turns on field and
 * object validation. It then passes the values in constructor order to
 * UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync and awaits it
 * with ConfigureAwait(false).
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync))]
    [RequiresHasDataTemplate("AdministrationDataTemplate")]
    public class UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescriptionServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Light;

        protected override string ResultClassId => "MEDICAT_DEELLST";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.NoCache;

        private readonly HiXObjectReference _administrationId;
        private readonly DateTime _administrationDateTime;
        /// <summary>
        /// The infusion values are nullable so each can be omitted; a null is forwarded unchanged
        /// rather than turned into 0.
        /// </summary>
        private readonly double? _rate;
        private readonly double? _dosage;
        private readonly double? _totalDosage;
        private readonly double? _volume;
        private readonly string _batchNumber;
        private readonly HiXObjectReference _scanTypeId;
        /// <summary>
        /// This description and batchNumber are both strings that sit apart in the parameter list,
        /// so mixing them up in a call compiles silently.
        /// </summary>
        private readonly string _barcodeParseResultDescription;

        public UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescriptionServiceCallDefinition(
            HiXObjectReference administrationId,
            DateTime administrationDateTime,
            double? rate,
            double? dosage,
            double? totalDosage,
            double? volume,
            string batchNumber,
            HiXObjectReference scanTypeId,
            string barcodeParseResultDescription)
        {
            _administrationId = administrationId;
            _administrationDateTime = administrationDateTime;
            _rate = rate;
            _dosage = dosage;
            _totalDosage = totalDosage;
            _volume = volume;
            _batchNumber = batchNumber;
            _scanTypeId = scanTypeId;
            _barcodeParseResultDescription = barcodeParseResultDescription;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(
                context,
                "AdministrationDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "Administration");

            // Both flags must be set before the call, because the options object is sent with the
            // request. No AccessionLog flag is used.
            options.ValidateFields = true;
            options.ValidateObjects = true;

            // Four adjacent double? values follow the date. Keep them in the order rate, dosage,
            // totalDosage, volume to match the constructor, since the compiler accepts any order.
            return await GetService(context).UpdateInfusionAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync(
                _administrationId,
                _administrationDateTime,
                _rate,
                _dosage,
                _totalDosage,
                _volume,
                _batchNumber,
                _scanTypeId,
                _barcodeParseResultDescription,
                options).ConfigureAwait(false);
        }
    }
}
