/*
 * Binds each view interface of the core presentation layer to a concrete view class by giving the
 * view service a factory delegate per interface.
 */
#region Using Directives

using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Views;
using ZenreNor.Mobile.Core.XF.Presentation.Views;

#endregion

namespace ZenreNor.Mobile.Core.XF.Presentation
{
	public class CorePresentationModule : IPresentationModule
	{
		/// <summary>
		/// Makes fourteen registrations; each lambda builds a new view every time the service
		/// invokes it, so registering creates no view objects.
		/// </summary>
		public void Register( IViewService viewService )
		{
			viewService.RegisterView<IAuthenticationOverlayView>( () => new AuthenticationOverlayView() );
			viewService.RegisterView<IYesNoDialogView>( () => new YesNoDialogView() );
			viewService.RegisterView<IHelpView>( () => new HelpView() );
			viewService.RegisterView<IAboutView>( () => new AboutView() );

			// The log list and log detail views are registered together.
			viewService.RegisterView<ILogView>( () => new LogView() );
			viewService.RegisterView<ILogDetailView>( () => new LogDetailView() );

			// Barcode input views: a camera view, a scanner view, an intent-based scanner view and
			// a view for pasting from the clipboard.
			viewService.RegisterView<ICameraBarcodeView>( () => new CameraBarcodeView() );
			viewService.RegisterView<IPasteFromClipboardView>( () => new PasteFromClipboardView() );
			viewService.RegisterView<INavigationTitleView>( () => new NavigationTitleView() );
			viewService.RegisterView<IBarcodeScannerView>( () => new BarcodeScannerView() );
			viewService.RegisterView<IIntentBarcodeScannerView>( () => new IntentBarcodeScannerView() );

			// Views for browsing app storage and the data held by the persistency and secure
			// storage services.
			viewService.RegisterView<IAppStorageMenuView>( () => new AppStorageMenuView() );
			viewService.RegisterView<IPersistencyServiceDataView>( () => new PersistencyServiceDataView() );
			viewService.RegisterView<ISecureStorageDataView>( () => new SecureStorageDataView() );
		}
	}
}
