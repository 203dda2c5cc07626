using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    /// <summary>
    /// Interaction logic for QuestionnairesForObjectView.xaml
    /// </summary>
    public partial class QuestionnairesForObjectView : RootContentView, IQuestionnairesForObjectView
    {
        #region Instantiation

        /// <summary>
        /// Creates a new instance of <see cref="QuestionnairesForObjectView" />.
        /// </summary>
        public QuestionnairesForObjectView()
        {
            // Loads QuestionnairesForObjectView.xaml into this view. Named elements declared there
            // are null until it returns, so any added setup goes after it.
            InitializeComponent();
        }

        #endregion
    }
}
