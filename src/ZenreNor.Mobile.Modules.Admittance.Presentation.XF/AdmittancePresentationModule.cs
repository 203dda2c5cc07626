using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Admittance.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Admittance.Publics.Views;

namespace ZenreNor.Mobile.Modules.Admittance.Presentation.XF
{
    /// <summary>
    /// <see cref="IPresentationModule"/> for the 
    /// Admittance module that will be added during the application bootstrapping.  
    /// </summary>
    public class AdmittancePresentationModule : IPresentationModule
    {
        /// <summary>
        /// Register the Views and types which can be resolved.
        /// </summary>
        /// <param name="viewService">Service which can be used for registering the views.</param>
        public void Register(IViewService viewService)
        {
            // Each registration takes a factory, so the view service can build a fresh view
            // instance per resolve instead of sharing one; the view interfaces from the publics
            // assembly map to the Xamarin.Forms views here.
            viewService.RegisterView<IAdmittanceView>(() => new AdmittanceView());
            viewService.RegisterView<IBedOccupationWithFavoritesTabView>(() =>
                new BedOccupationWithFavoritesTabView());
            // The legacy bed occupation view is registered alongside the newer one, so both
            // interfaces stay resolvable.
            viewService.RegisterView<ILegacyBedOccupationView>(() =>
                new LegacyBedOccupationView());
            viewService.RegisterView<IBedOccupationView>(() =>
                new BedOccupationView());
        }
    }
}
