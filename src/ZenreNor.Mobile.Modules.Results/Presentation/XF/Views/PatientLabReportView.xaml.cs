/*
 * Code-behind for the lab report screen. The results module's view service creates it through a
 * parameterless factory registered for IPatientLabReportView.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Results.Publics.Views;

namespace ZenreNor.Mobile.Modules.Results.Presentation.XF.Views
{
	/// <summary>
	///   View for the <see cref="IPatientLabReportView" />.
	/// </summary>
	public partial class PatientLabReportView : RootContentView, IPatientLabReportView
	{
		/// <inheritdoc />
		public PatientLabReportView()
		{
			// Builds the element tree declared in the paired XAML, which must exist before any
			// code uses those elements.
			InitializeComponent();
		}
	}
}
