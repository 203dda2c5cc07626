using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Radiology.Publics.Views;

namespace ZenreNor.Mobile.Modules.Radiology.Presentation.XF.Views
{
	/// <inheritdoc cref="IFunctionRequestView" />
	public partial class FunctionRequestView : RootContentView, IFunctionRequestView
	{
		/// <summary>
		/// Builds the view from its XAML.
		/// </summary>
		public FunctionRequestView()
		{
			InitializeComponent();
		}
	}
}
