using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Document.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Document.ServiceCallDefinitions
{
    /// <summary>
    /// Service call definition for getting document detail
    /// </summary>
    [RequiresHasOperation(typeof(IDocumentServiceAsync), "GetDocumentAsync")]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class GetDocumentDetailServiceCallDefinition : HasServiceCallDefinition<IDocumentServiceAsync, ExchangeObject>
    {
        /// <summary>
        /// This template must be available on the server, as the attribute requires. The addressee
        /// grouping reads its SendOption values.
        /// </summary>
        private const string DataTemplate = "DocumentTemplateAddresseesSendOption";
        private string _viewName;
        private HiXObjectReference _documentReference;

        /// <summary>
        /// Initializes a new instance of <see cref="GetDocumentDetailServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="documentReference">The document object reference.</param>
        /// <param name="viewName">The name of the view to use, optional parameter.</param>
        internal GetDocumentDetailServiceCallDefinition(HiXObjectReference documentReference, string viewName = null)
        {
            _documentReference = documentReference;
            // A null view name means the server's default view is used.
            _viewName = viewName;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.UseClientDatabase;

        /// <inheritdoc />
        protected override string ResultClassId => "WI_DOCUMENT";

        /// <inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view is chosen per call, so the detail screen and the addressee-only load can
            // ask for different fields from the same definition.
            var viewOptions = CreateViewOptions(context, DataTemplate, _viewName, ServiceDataOptions.DocumentProperty);
            return GetService(context).GetDocumentAsync(_documentReference, viewOptions);
        }
    }
}
