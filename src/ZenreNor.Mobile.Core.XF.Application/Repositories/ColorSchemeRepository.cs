/*
 * Supplies the color scheme service caller, built by the inherited Factory around the color scheme
 * call definition.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Application.Repositories.Interfaces;
using ZenreNor.Mobile.Core.XF.Application.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Mobile.Contracts;

namespace ZenreNor.Mobile.Core.XF.Application.Repositories
{
    /// <summary>
    /// The colorscheme repository.
    /// </summary>
    public class ColorSchemeRepository : Repository, IColorSchemeRepository
    {
        /// <summary>
        /// Explicit implementation: it is reachable only through an IColorSchemeRepository
        /// reference, and each call hands the factory a new definition.
        /// </summary>
        IServiceCaller<MobileColorScheme> IColorSchemeRepository.ColorSchemeServiceCaller()
        {
            return Factory.CreateServiceCaller(new GetColorSchemeServiceCallDefinition());
        }
    }
}
