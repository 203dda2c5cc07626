/*
 * RootCollectionView subclass implementing IOrdersPerPatientView; all the construction work is the
 * InitializeComponent call that loads its XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class OrdersPerPatientView : RootCollectionView, IOrdersPerPatientView
    {
        public OrdersPerPatientView()
        {
            InitializeComponent();
        }
    }
}
