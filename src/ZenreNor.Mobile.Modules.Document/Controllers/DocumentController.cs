/*
 * Pairs each document screen with two actions: a ViewResult method whose factory builds the view
 * model only when invoked, capturing its argument, and a ShowViewResult method that names that
 * view as the controller's Name plus the view method's name and passes the same argument on.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Document.ViewModels;
using ZenreNor.Mobile.Modules.Document.Publics.Views;
using ZenreNor.Mobile.Modules.Document.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Document.Controllers
{
	[LogicClassId("WI_DOCUMENT")]
	sealed class DocumentController : ActionController
	{
		#region Views
		/// <summary>
		/// Only the overview view carries text and image attributes; the content and detail views
		/// take an argument and have none.
		/// </summary>
		[ActionText("Document/Documents_Title")]
		[ActionImage("{FF84980F-2B1F-4E57-86A3-96EF40C70FEA}")]
		public ViewResult DocumentsOverviewView() =>
			new ViewResult<IDocumentsOverviewView>(() => new DocumentsOverviewViewModel());

		public ShowViewResult DocumentsOverview() =>
			new ShowViewResult(Name + "/DocumentsOverviewView");

		public ViewResult DocumentContentView(IDocumentObject document) =>
			new ViewResult<IDocumentContentView>(() => new DocumentContentViewModel(document));

		public ShowViewResult DocumentContent(IDocumentObject document) =>
			new ShowViewResult(Name + "/DocumentContentView", document);

		public ViewResult DocumentDetailView(HiXObjectReference documentId) =>
			new ViewResult<IDocumentDetailView>(() => new DocumentDetailViewModel(documentId));

		public ShowViewResult DocumentDetail(HiXObjectReference documentId) =>
			new ShowViewResult(Name + "/DocumentDetailView", documentId);

		#endregion
	}
}
