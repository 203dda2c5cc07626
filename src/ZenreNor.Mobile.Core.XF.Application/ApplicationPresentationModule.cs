/*
 * Maps each of eight shell, photo, filter, picker, selection, personalize and upload view
 * interfaces to a factory that creates its concrete view. A view service can then turn a requested
 * interface into a new view instance without its callers knowing the concrete class.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Views;
using ZenreNor.Mobile.Core.XF.Application.Views.Interfaces;

namespace ZenreNor.Mobile.Core.XF.Application
{
    internal class ApplicationPresentationModule : IPresentationModule
    {
        /// <summary>
        /// Each registration stores a lambda rather than an instance, so a view is constructed only
        /// when the view service invokes that lambda.
        /// </summary>
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<IShellView>(() => new ShellView());
            viewService.RegisterView<IShellMoreView>(() => new ShellMoreView());
            viewService.RegisterView<IAcceptPhotoView>(() => new AcceptPhotoView());
            viewService.RegisterView<IFiltersView>(() => new FiltersView());
            viewService.RegisterView<IPickerViewSelectionView>(() => new PickerViewSelectionView());
            viewService.RegisterView<ISelectObjectWithFreeTextView>(() => new SelectObjectWithFreeTextView());
            viewService.RegisterView<IShellPersonalizeView>(() => new ShellPersonalizeView());
            viewService.RegisterView<IUploadsView>(() => new UploadsView());
        }
    }
}
