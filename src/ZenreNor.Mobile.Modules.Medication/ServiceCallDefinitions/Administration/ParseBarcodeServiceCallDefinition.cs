/*
 * Builds a barcode parse request that carries no administration reference, unlike the
 * administration-scoped variant. The constructor converts the type codes into a reference
 * collection. ExecuteCallAsync then creates query options with the V2 result template and the
 * AccessionLog flag before calling ParseBarcodeAsync.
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
    public class ParseBarcodeServiceCallDefinition : HasCollectionServiceCallDefinition<IAdministrationServiceAsync>
    {
        protected override string ResultClassId => "MEDICAT_BARCDPARS";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Light;

        private readonly string _barcode;
        private readonly HiXCollectionReference _barcodeTypes;

        public ParseBarcodeServiceCallDefinition(string barcode, params string[] types)
        {
            _barcode = barcode;
            _barcodeTypes = new HiXCollectionReference("MEDICAT_BARCODETYP");
            // No types yields an empty collection, and a null array throws in Select.
            _barcodeTypes.AddRange(types.Select(barcodetype => new HiXObjectReference("MEDICAT_BARCODETYP", barcodetype)));
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(
                context,
                "BarcodeParseResultDataTemplateV2",
                ApplicationInfo.ApplicationViewFolder + "BarcodeParseResult",
                ServiceDataOptions.AccessionLog);

            // This is awaited without ConfigureAwait, so the continuation resumes on the captured
            // synchronization context when one exists.
            return await GetService(context).ParseBarcodeAsync(_barcode, _barcodeTypes, options);
        }
    }
}
