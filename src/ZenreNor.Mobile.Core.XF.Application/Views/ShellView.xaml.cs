/*
 * Code-behind for a tabbed page subclass whose content is declared in the companion XAML.
 */
using System.Resources;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Application.Views
{
	public partial class ShellView : LazyBottomTabbedPage, IShellView
	{
		public ShellView()
		{
			InitializeComponent();
		}
	}
}
