/*
 * Registers a factory for each public document view interface with the view service, so each
 * resolves to its Xamarin.Forms implementation. Each lambda constructs a new view every time it is
 * invoked.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Document.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Document.Publics.Views;

namespace ZenreNor.Mobile.Modules.Document.Presentation.XF
{
    public class DocumentPresentationModule : IPresentationModule
    {
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<IDocumentsOverviewView>(() => new DocumentsOverviewView());
            viewService.RegisterView<IDocumentContentView>(() => new DocumentContentView());
            viewService.RegisterView<IDocumentDetailView>(() => new DocumentDetailView());
        }
    }
}
