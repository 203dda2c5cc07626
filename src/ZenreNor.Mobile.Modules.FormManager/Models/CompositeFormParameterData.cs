/*
 * Pairs a composite form parameter, read from the data source, with a value held in memory.
 * Setting the value raises a change notification.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.Models;

/// <summary>
/// Model representing composite form parameter data.
/// </summary>
[Model("FORMBASE_CFPARDATA")]
public class CompositeFormParameterData : ObjectModel, ICompositeFormParameterData
{
    /// <summary>
    /// Kept only on this object, not in the underlying exchange object fields.
    /// </summary>
    private object _parameterValue;

    /// <inheritdoc />
    public CompositeFormParameterData(ExchangeObject dataSource)
        : base(dataSource)
    {
    }

    /// <inheritdoc />
    public ICompositeFormParameter Parameter => (ICompositeFormParameter)this["Parameter"].Value;

    /// <inheritdoc />
    public object ParameterValue
    {
        get
        {
            return _parameterValue;
        }

        set
        {
            _parameterValue = value;
            // Raised on every set, even when the new value equals the old one.
            RaisePropertyChanged(nameof(ParameterValue));
        }
    }
}
