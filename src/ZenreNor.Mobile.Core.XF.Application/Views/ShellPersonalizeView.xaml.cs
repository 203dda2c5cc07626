/*
 * Code-behind for a root content view; the constructor must call InitializeComponent before the
 * view is usable.
 */
using System.Resources;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Application.Views
{
	public partial class ShellPersonalizeView : RootContentView, IShellPersonalizeView
	{
		public ShellPersonalizeView()
		{
			InitializeComponent();
		}
	}
}
