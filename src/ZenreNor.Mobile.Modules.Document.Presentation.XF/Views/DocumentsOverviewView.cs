/*
 * Xamarin.Forms collection view implementing IDocumentsOverviewView; after loading its layout, the
 * constructor records the main page's longer side.
 */
using System;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Document.Publics;
using ZenreNor.Mobile.Modules.Document.Publics.Views;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Document.Presentation.XF.Views {
    /// <inheritdoc cref="IDocumentsOverviewView" />
    public partial class DocumentsOverviewView : RootCollectionView, IDocumentsOverviewView {
        /// <inheritdoc />
        public DocumentsOverviewView() {
            InitializeComponent();

            // Orientation-independent: 360x740 and 740x360 both give 740.
            // Application.Current.MainPage must already be set.
            ScreenInfo.MaxWidth = Math.Max(Application.Current.MainPage.Width, Application.Current.MainPage.Height);
        }
    }
}
