using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.Models;

/// <summary>
/// Model representing composite form screen data.
/// </summary>
[Model("FORMBASE_CFSCRDATA")]
public class CompositeFormScreenData : ObjectModel, ICompositeFormScreenData
{
    /// <inheritdoc />
    public CompositeFormScreenData(ExchangeObject dataSource)
        : base(dataSource)
    {
    }

    /// <inheritdoc />
    public string ScreenId => (string)this["ScreenId"].Value;

    /// <inheritdoc />
    public string MobileScreenInfo => (string)this["MobileScreenInfo"].Value;

    /// <inheritdoc />
    public ICompositeFormScreen Screen => (ICompositeFormScreen)this["Screen"].Value;
}
