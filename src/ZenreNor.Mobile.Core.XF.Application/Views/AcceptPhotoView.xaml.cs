/*
 * Code-behind for a root content view; its constructor builds the element tree declared in the
 * companion XAML file.
 */
using System.Resources;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Application.Views
{
	public partial class AcceptPhotoView : RootContentView, IAcceptPhotoView
	{
		public AcceptPhotoView()
		{
			InitializeComponent();
		}
	}
}
