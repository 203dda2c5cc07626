using System.Resources;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.ChatBubble;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Application.Views
{
	[XamlFilePath("Views\\UploadsView.xaml")]
	public partial class UploadsView : RootContentView, IUploadsView
	{
		public UploadsView()
		{
			// Creates the markup-defined elements; nothing named in the markup exists before this
			// call.
			InitializeComponent();
		}
	}
}
