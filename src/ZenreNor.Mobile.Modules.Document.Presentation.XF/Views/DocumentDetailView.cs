/*
 * Xamarin.Forms view implementing IDocumentDetailView on RootContentView; constructing it only
 * loads its layout declared in markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Document.Publics.Views;

namespace ZenreNor.Mobile.Modules.Document.Presentation.XF.Views {
    /// <inheritdoc cref="IDocumentDetailView" />
    public partial class DocumentDetailView : RootContentView, IDocumentDetailView {
        /// <inheritdoc />
        public DocumentDetailView() {
            // Creates the XAML-declared controls before any are accessed.
            InitializeComponent();
        }
    }
}
