/*
 * Code-behind for the XAML-compiled root content view registered for IAnswerSetView; its
 * constructor only loads the XAML through InitializeComponent.
 */
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.ViewModels;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Views;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.Legacy.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AnswerSetView : RootContentView, IAnswerSetView
	{
        public AnswerSetView()
		{
			InitializeComponent();
		}
	}
}
