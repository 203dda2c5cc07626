/*
 * Does the same administered update as the plain variant but also sends a description of a barcode
 * parse result. The constructor stores six values. ExecuteCallAsync builds view options with field
 * and object validation and forwards them, in constructor order, to
 * UpdateAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.UpdateAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync))]
    [RequiresHasDataTemplate("AdministrationDataTemplate")]
    public class UpdateAdministrationAsAdministeredWithBarcodeParseResultDescriptionServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        protected override string ResultClassId => "MEDICAT_DEELLST";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Light;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.NoCache;

        private readonly HiXObjectReference _administrationId;
        private readonly DateTime _administrationDateTime;
        private readonly double? _amount;
        private readonly string _batchNumber;
        private readonly HiXObjectReference _scanTypeId;
        /// <summary>
        /// The description is sent as given; null or empty text is not filtered here.
        /// </summary>
        private readonly string _barcodeParseResultDescription;

        public UpdateAdministrationAsAdministeredWithBarcodeParseResultDescriptionServiceCallDefinition(HiXObjectReference administrationId, DateTime administrationDateTime, double? amount, string batchNumber, HiXObjectReference scanTypeId, string barcodeParseResultDescription)
        {
            _administrationId = administrationId;
            _administrationDateTime = administrationDateTime;
            _amount = amount;
            _batchNumber = batchNumber;
            _scanTypeId = scanTypeId;
            _barcodeParseResultDescription = barcodeParseResultDescription;
        }

        /// <summary>
        /// This method is not marked async: the service task is returned directly. An exception
        /// thrown synchronously by CreateViewOptions or GetService therefore reaches the caller at
        /// once instead of being stored in a returned task, and no state machine is created.
        /// </summary>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(
                context,
                "AdministrationDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "Administration");

            // Field and object validation are requested on the same options object passed below.
            // There is no AccessionLog flag.
            options.ValidateFields = true;
            options.ValidateObjects = true;

            // batchNumber and the description are both strings, so swapping their positions would
            // compile without any error.
            return GetService(context).UpdateAdministrationAsAdministeredWithBarcodeParseResultDescriptionAsync(
                _administrationId,
                _administrationDateTime,
                _amount,
                _batchNumber,
                _scanTypeId,
                _barcodeParseResultDescription,
                options);
        }
    }
}
