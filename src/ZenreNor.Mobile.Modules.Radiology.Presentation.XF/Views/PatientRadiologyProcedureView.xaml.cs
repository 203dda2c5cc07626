using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Radiology.Publics.Views;

namespace ZenreNor.Mobile.Modules.Radiology.Presentation.XF.Views
{
	/// <inheritdoc cref="IPatientRadiologyProcedureView" />
	public partial class PatientRadiologyProcedureView : RootContentView, IPatientRadiologyProcedureView
	{
		/// <summary>
		/// Builds the view from its XAML.
		/// </summary>
		public PatientRadiologyProcedureView()
		{
			InitializeComponent();
		}
	}
}
