using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.Models;

/// <summary>
/// Model representing a composite form parameter.
/// </summary>
[Model("FORMBASE_CFPARA")]
public class CompositeFormParameter : ObjectModel, ICompositeFormParameter
{
    /// <inheritdoc />
    public CompositeFormParameter(ExchangeObject dataSource)
        : base(dataSource)
    {
    }

    /// <inheritdoc />
    public string Name => (string)this["Name"].Value;

    /// <inheritdoc />
    public string ClassID => (string)this["ClassID"].Value;

    /// <inheritdoc />
    public bool IsOptional => (bool)this["IsOptional"].Value;

    /// <inheritdoc />
    public FieldType FieldType => (FieldType)Enum.Parse(typeof(FieldType), (string)this["FieldTypeID"].Value);
}
