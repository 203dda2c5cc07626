/*
 * Recipient view implementing IRecipientView on RootContentView; its constructor does nothing
 * beyond loading its XAML markup via InitializeComponent.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;

namespace ZenreNor.Mobile.Modules.Workflow.Presentation.XF.Views
{
    public partial class RecipientView : RootContentView, IRecipientView
    {
        public RecipientView()
        {
            InitializeComponent();
        }
    }
}
