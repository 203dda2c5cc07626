/*
 * Wraps one barcode parse request tied to an administration as a service call definition that
 * yields a collection. The constructor stores the barcode and the administration reference, and
 * turns the type codes into a typed reference collection. Later, ExecuteCallAsync builds query
 * options from the call context and passes everything to ParseBarcodeForAdministrationAsync.
 * Nothing is sent before ExecuteCallAsync runs, and the stored values are not changed after
 * construction.
 */
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), nameof(IAdministrationServiceAsync.ParseBarcodeForAdministrationAsync))]
    public class ParseBarcodeForAdministrationServiceCallDefinition : HasCollectionServiceCallDefinition<IAdministrationServiceAsync>
    {
        protected override string ResultClassId { get; } = "MEDICAT_BARCDPARS";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Light;

        private readonly HiXObjectReference _administrationId;
        private readonly string _barcode;
        private readonly HiXCollectionReference _barcodeTypes;

        /// <summary>
        /// Each type code becomes a reference under the same class id as the collection, so passing
        /// no types gives an empty collection. An explicit null array makes Select throw
        /// ArgumentNullException.
        /// </summary>
        public ParseBarcodeForAdministrationServiceCallDefinition(HiXObjectReference administrationId, string barcode, params string[] types)
        {
            _barcode = barcode;
            _barcodeTypes = new HiXCollectionReference("MEDICAT_BARCODETYP");
            _barcodeTypes.AddRange(types.Select(barcodetype => new HiXObjectReference("MEDICAT_BARCODETYP", barcodetype)));
            _administrationId = administrationId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(
                context,
                "BarcodeParseResultDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "BarcodeParseResult");

            return await GetService(context).ParseBarcodeForAdministrationAsync(_barcode, _barcodeTypes, _administrationId, options).ConfigureAwait(false);
        }
    }
}
