/*
 * Pairs a HASViewUri string with a DataTemplate, and XAML element content fills Template directly.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    [ContentProperty(nameof(Template))]
    public class PresentationTemplate
    {
        public string HASViewUri { get; set; }

        public DataTemplate Template { get; set; }
    }
}
