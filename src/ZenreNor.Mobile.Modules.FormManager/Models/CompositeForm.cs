using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.Models;

/// <summary>
/// Model representing a composite form.
/// </summary>
[Model("FORMBASE_COMPFORM")]
public class CompositeForm : ObjectModel, ICompositeForm
{
    /// <inheritdoc />
    public CompositeForm(ExchangeObject dataSource)
        : base(dataSource)
    {
    }

    /// <inheritdoc/>
    public string CompositeFormId => (string)this["ID"].Value;

    /// <inheritdoc/>
    public string Description => (string)this["Description"].Value;

    /// <inheritdoc/>
    public string MobileTitle => (string)this["MobileTitle"].Value;

    /// <inheritdoc />
    public bool Deprecated => (bool)this["Deprecated"].Value;

    /// <inheritdoc />
    public IEnumerable<ICompositeFormPanel> Panels => BaseUtil.ObjectModelFieldValueToCollection<ICompositeFormPanel>(this["Panels"]);

    /// <inheritdoc />
    public IEnumerable<ICompositeFormParameter> Parameters => BaseUtil.ObjectModelFieldValueToCollection<ICompositeFormParameter>(this["Parameters"]);

    /// <inheritdoc />
    public bool PatientFocused => (bool)this["PatientFocused"].Value;

    /// <inheritdoc />
    public ICompositeFormCategory Category => (ICompositeFormCategory)this["Category"].Value;

    /// <inheritdoc />
    public bool IsPublished => (bool)this["Published"].Value;
}
