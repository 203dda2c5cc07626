/*
 * Xamarin.Forms view implementing IDocumentContentView on RootContentView; constructing it only
 * loads its layout declared in markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Document.Publics.Views;

namespace ZenreNor.Mobile.Modules.Document.Presentation.XF.Views {
    /// <inheritdoc cref="IDocumentContentView" />
    public partial class DocumentContentView : RootContentView, IDocumentContentView {
        /// <inheritdoc />
        public DocumentContentView() {
            // Creates the XAML-declared controls before any are accessed.
            InitializeComponent();
        }
    }
}
