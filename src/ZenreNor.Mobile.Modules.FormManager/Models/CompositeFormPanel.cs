using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.Models;

/// <summary>
/// Model representing a composite form panel.
/// </summary>
[Model("FORMBASE_CFPANEL")]
public class CompositeFormPanel : ObjectModel, ICompositeFormPanel
{
    /// <inheritdoc />
    public CompositeFormPanel(ExchangeObject dataSource)
        : base(dataSource)
    {
    }

    /// <inheritdoc />
    public int MobileIndex => (int)this["MobileIndex"].Value;

    /// <inheritdoc />
    public bool MobileIsExcluded => (bool)this["MobileIsExcluded"].Value;

    /// <inheritdoc />
    public IEnumerable<ICompositeFormPane> Panes => BaseUtil.ObjectModelFieldValueToCollection<ICompositeFormPane>(this["Panes"]);
}
