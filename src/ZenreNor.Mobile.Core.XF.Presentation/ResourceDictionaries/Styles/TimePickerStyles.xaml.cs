using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.Styles
{
	/// <summary>
	/// Resource dictionary filled from TimePickerStyles.xaml.
	/// </summary>
	public partial class TimePickerStyles : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from TimePickerStyles.xaml.
		/// </summary>
		public TimePickerStyles()
		{
			InitializeComponent();
		}
	}
}
