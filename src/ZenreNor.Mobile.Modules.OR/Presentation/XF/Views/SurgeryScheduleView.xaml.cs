using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.OR.Publics.Views;

namespace ZenreNor.Mobile.Modules.OR.Presentation.XF.Views
{
    /// <summary>
    /// The surgery schedule of one day, filtered by location, operating room, specialist and specialism.
    /// </summary>
    public partial class SurgeryScheduleView : RootCollectionView, ISurgeryScheduleView
    {
        /// <summary>
        /// Creates the view from its XAML.
        /// </summary>
        public SurgeryScheduleView()
        {
            InitializeComponent();
        }
    }
}
