using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Views;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Presentation.XF.Views
{
    /// <summary>
    /// View for the <see cref="IRegistrationsOverviewView" />: the active registrations, grouped by status.
    /// </summary>
    public partial class RegistrationsOverviewView : RootCollectionView, IRegistrationsOverviewView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public RegistrationsOverviewView()
        {
            InitializeComponent();
        }
    }
}
