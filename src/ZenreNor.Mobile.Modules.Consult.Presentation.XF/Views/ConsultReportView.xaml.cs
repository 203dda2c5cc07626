using System;
using System.Linq;
using Xamarin.Forms;
using ZenreNor.Mobile.Modules.Consult.Publics.Views;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.ControlEffects;
using ZenreNor.Mobile.Modules.Consult.ViewModels;

namespace ZenreNor.Mobile.Modules.Consult.Presentation.XF.Views
{
    /// <summary>
    /// Renders the consult report page.
    /// </summary>
    public partial class ConsultReportView : RootCollectionView, IConsultReportView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConsultReportView"/> class.
        /// </summary>
        public ConsultReportView()
        {
            // Loads the report layout from XAML; the base class constructor has already run, so
            // XAML values override its defaults.
            InitializeComponent();
        }

        /// <summary>
        /// A registration's header (its group of parts) offers the report's item actions, which take the group, on a long press.
        /// </summary>
        private void OnGroupHeaderBindingContextChanged(object sender, EventArgs e)
        {
            ((Element)sender).Effects.OfType<TouchEffect>().Single().ItemActionsSource = (BindingContext as BaseConsultReportViewModel)?.ItemActions;
        }
    }
}
