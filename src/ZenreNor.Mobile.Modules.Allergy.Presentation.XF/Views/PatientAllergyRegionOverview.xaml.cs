/*
 * Provides the patient allergy region overview as a RootCollectionView, with its content defined
 * by the companion XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Allergy.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Allergy.Presentation.XF.Views
{
	/// <inheritdoc cref="IPatientAllergyRegionOverview" />
	public partial class PatientAllergyRegionOverview : RootCollectionView, IPatientAllergyRegionOverview
	{
		public PatientAllergyRegionOverview()
		{
			// Builds the XAML content at construction.
			InitializeComponent();
		}
	}
}
