/*
 * View derived from RootCollectionView rather than RootContentView, implementing
 * IPersistencyServiceDataView; its content comes from the paired XAML.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Core.XF.Presentation.Views
{
    public partial class PersistencyServiceDataView : RootCollectionView, IPersistencyServiceDataView
    {
        public PersistencyServiceDataView()
        {
            InitializeComponent();
        }
    }
}
