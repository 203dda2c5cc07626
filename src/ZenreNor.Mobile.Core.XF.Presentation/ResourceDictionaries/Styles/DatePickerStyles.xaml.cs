/*
 * Resource dictionary whose whole content is declared in the paired XAML and loaded on
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
    public partial class DatePickerStyles : ResourceDictionary
    {
        public DatePickerStyles()
        {
            InitializeComponent();
        }
    }
}
