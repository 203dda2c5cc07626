/*
 * Code-behind for a root content view whose layout is declared in the companion XAML markup.
 */
using System.Resources;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Application.Views
{
	public partial class FiltersView : RootContentView, IFiltersView
	{
		public FiltersView()
		{
			InitializeComponent();
		}
	}
}
