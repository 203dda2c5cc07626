using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.ResourceDictionaries.ControlTemplates
{
	/// <summary>
	/// Control templates of the camera control views, merged into the application's resources.
	/// </summary>
	public partial class CameraControlViewControlTemplate : ResourceDictionary
	{
		/// <summary>
		/// Fills this dictionary from CameraControlViewControlTemplate.xaml.
		/// </summary>
		public CameraControlViewControlTemplate()
		{
			InitializeComponent();
		}
	}
}
