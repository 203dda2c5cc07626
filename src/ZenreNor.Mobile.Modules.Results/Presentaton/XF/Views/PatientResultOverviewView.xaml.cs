/*
 * Code-behind for the single-result overview. It is a collection-based root view, created by the
 * factory registered for IPatientResultOverviewView.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Results.Publics.Views;

namespace ZenreNor.Mobile.Modules.Results.Presentaton.XF.Views
{
	/// <summary>
	///   View for the <see cref="IPatientResultOverviewView" />.
	/// </summary>
	public partial class PatientResultOverviewView : RootCollectionView, IPatientResultOverviewView
	{
		/// <inheritdoc />
		public PatientResultOverviewView()
		{
			// Loads the layout from the paired XAML file, so it must run before anything reads the
			// view's declared elements.
			InitializeComponent();
		}
	}
}
