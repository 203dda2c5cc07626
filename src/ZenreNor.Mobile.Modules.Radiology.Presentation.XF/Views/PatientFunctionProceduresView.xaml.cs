using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Radiology.Publics.Views;

namespace ZenreNor.Mobile.Modules.Radiology.Presentation.XF.Views
{
	/// <summary>
	/// The list of the patient's radiology procedures or functional examinations; both overviews
	/// use this view.
	/// </summary>
	public partial class PatientFunctionProceduresView : RootCollectionView, IPatientFunctionProceduresView
	{
		/// <summary>
		/// Builds the view from its XAML.
		/// </summary>
		public PatientFunctionProceduresView()
		{
			InitializeComponent();
		}
	}
}
