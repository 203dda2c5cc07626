/*
 * Collection view implementing IOrdersPerPatientWidgetView on RootCollectionView; its only code is
 * the constructor.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    /// <summary>
    /// Widget showing the Orders Per Patient.
    /// </summary>
    public partial class OrdersPerPatientWidgetView : RootCollectionView, IOrdersPerPatientWidgetView
    {
        public OrdersPerPatientWidgetView()
        {
            // Builds the element tree from the XAML markup; named elements stay null until this
            // call returns.
            InitializeComponent();
        }
    }
}
