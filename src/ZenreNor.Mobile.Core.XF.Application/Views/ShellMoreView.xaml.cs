/*
 * Code-behind for a root collection view, built from its XAML markup when constructed.
 */
using System.Resources;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Application.Views
{
	public partial class ShellMoreView : RootCollectionView, IShellMoreView
	{
		public ShellMoreView()
		{
			InitializeComponent();
		}
	}
}
