/*
 * Code-behind for a root content view whose elements come from the companion XAML markup.
 */
using System.Resources;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Application.Views
{
	public partial class SelectObjectWithFreeTextView : RootContentView, ISelectObjectWithFreeTextView
	{
		public SelectObjectWithFreeTextView()
		{
			// Builds the XAML-declared elements; named elements are unset until this runs.
			InitializeComponent();
		}
	}
}
