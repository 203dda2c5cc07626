/*
 * Code-behind for a root content view; its constructor loads the element tree declared in XAML.
 */
using System.Resources;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Application.Views
{
	public partial class UploadsView : RootContentView, IUploadsView
	{
		public UploadsView()
		{
			InitializeComponent();
		}
	}
}
