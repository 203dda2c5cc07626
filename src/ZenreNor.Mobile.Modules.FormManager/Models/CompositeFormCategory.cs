using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.Models;

/// <summary>
/// Model representing a composite form category.
/// </summary>
[Model("FORMBASE_FB_CAT")]
public class CompositeFormCategory : ObjectModel, ICompositeFormCategory
{
    /// <inheritdoc />
    public CompositeFormCategory(ExchangeObject dataSource)
        : base(dataSource)
    {
    }

    /// <inheritdoc />
    public string Description => (string)this["Omschrijving"].Value;
}
