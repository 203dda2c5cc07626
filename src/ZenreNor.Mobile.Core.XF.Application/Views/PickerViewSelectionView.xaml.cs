/*
 * Code-behind that gives a root content view its interface and loads its layout from XAML.
 */
using System.Resources;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Core.XF.Application.Views
{
	public partial class PickerViewSelectionView : RootContentView, IPickerViewSelectionView
	{
		public PickerViewSelectionView()
		{
			InitializeComponent();
		}
	}
}
