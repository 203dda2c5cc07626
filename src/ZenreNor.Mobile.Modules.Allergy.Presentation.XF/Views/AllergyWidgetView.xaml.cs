/*
 * Exposes the allergy widget through IAllergyWidgetView, as a RootCollectionView laid out in XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Allergy.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Allergy.Presentation.XF.Views
{
	/// <inheritdoc cref="IAllergyWidgetView" />
	public partial class AllergyWidgetView : RootCollectionView, IAllergyWidgetView
	{
		public AllergyWidgetView()
		{
			// Creates the XAML-declared controls when the widget is built.
			InitializeComponent();
		}
	}
}
