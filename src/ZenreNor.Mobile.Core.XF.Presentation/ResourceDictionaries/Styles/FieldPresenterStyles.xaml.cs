/*
 * Resource dictionary whose entries are declared in the paired XAML and become available once the
 * constructor returns.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
    public partial class FieldPresenterStyles : ResourceDictionary
    {
        public FieldPresenterStyles()
        {
            InitializeComponent();
        }
    }
}
