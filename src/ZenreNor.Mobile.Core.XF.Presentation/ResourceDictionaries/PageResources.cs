/*
 * Resource dictionary populated from its paired XAML each time an instance is constructed.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries
{
    public partial class PageResources : ResourceDictionary
    {
        public PageResources()
        {
            InitializeComponent();
        }
    }
}
