using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.DocumentConversion.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Document.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition for getting document as html string
    /// </summary>
    [RequiresHasOperation(typeof(IDocumentConversionServiceAsync), "GetDocumentAsHtmlAsync")]
    internal class GetDocumentAsHtmlServiceCallDefinition : HasServiceCallDefinition<IDocumentConversionServiceAsync, string>
    {
        private HiXObjectReference _documentId;
        private double _maxImageWidth;

        /// <summary>
        /// Initializes a new instance of <see cref="GetDocumentAsHtmlServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="documentId">The document id</param>
        /// <param name="maxImageWidth">Determines maximum image width for images in the document</param>
        internal GetDocumentAsHtmlServiceCallDefinition(HiXObjectReference documentId, double maxImageWidth)
        {
            _documentId = documentId;
            _maxImageWidth = maxImageWidth;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.UseClientDatabase;

        /// <inheritdoc />
        protected override string ResultClassId => string.Empty;

        /// <inheritdoc/>
        protected override Task<string> ExecuteCallAsync(ServiceCallContext context)
        {
            // The maximum image width is passed through unchanged and is in the same units as
            // ScreenInfo.MaxWidth.
            return GetService(context).GetDocumentAsHtmlAsync(_documentId, true, _maxImageWidth);
        }
    }
}
