/*
 * Code-behind for the plural results overview. Unlike the single-result overview, it derives from
 * RootContentView rather than RootCollectionView.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Results.Publics.Views;

namespace ZenreNor.Mobile.Modules.Results.Presentaton.XF.Views
{
	/// <summary>
	///   View for the <see cref="IPatientResultsOverviewView" />.
	/// </summary>
	public partial class PatientResultsOverviewView : RootContentView, IPatientResultsOverviewView
	{
		/// <inheritdoc />
		public PatientResultsOverviewView()
		{
			// Creates the controls declared in the paired XAML. Without this call, the view's
			// declared elements would not exist.
			InitializeComponent();
		}
	}
}
