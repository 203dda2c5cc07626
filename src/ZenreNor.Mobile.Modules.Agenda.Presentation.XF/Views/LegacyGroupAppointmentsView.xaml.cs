/*
 * Code-behind for a XAML view marked Obsolete, so code that references this type gets a
 * deprecation warning at build time.
 */
using System;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Agenda.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Agenda.Presentation.XF.Views
{
    /// <summary>
    /// Interaction logic for LegacyGroupAppointmentsView.xaml
    /// </summary>
    [Obsolete]
    public partial class LegacyGroupAppointmentsView : RootContentView, ILegacyGroupAppointmentsView
    {
        public LegacyGroupAppointmentsView()
        {
            // Loads the paired XAML markup, which is the view's only setup.
            InitializeComponent();
        }
    }
}
