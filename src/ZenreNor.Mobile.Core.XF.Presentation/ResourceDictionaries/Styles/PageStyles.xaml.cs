/*
 * Resource dictionary; a new instance loads the entries declared in its paired XAML before it can
 * be used.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
    public partial class PageStyles : ResourceDictionary
    {
        public PageStyles()
        {
            InitializeComponent();
        }
    }
}
