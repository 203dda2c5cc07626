/*
 * Builds an IEventView content view for Xamarin.Forms whose layout comes from XAML markup.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views
{
    public partial class EventView : RootContentView, IEventView
    {
        public EventView()
        {
            // Creates the controls declared in the XAML so the view has content to show.
            InitializeComponent();
        }
    }
}
