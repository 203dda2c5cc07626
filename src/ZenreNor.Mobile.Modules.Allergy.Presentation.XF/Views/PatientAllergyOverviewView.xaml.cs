/*
 * Supplies the patient allergy overview as a RootCollectionView built from its paired XAML.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Allergy.Publics.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Allergy.Presentation.XF.Views
{
	/// <inheritdoc cref="IPatientAllergyOverviewView" />
	public partial class PatientAllergyOverviewView : RootCollectionView, IPatientAllergyOverviewView
	{
		public PatientAllergyOverviewView()
		{
			// Instantiates the controls declared in the XAML.
			InitializeComponent();
		}
	}
}
