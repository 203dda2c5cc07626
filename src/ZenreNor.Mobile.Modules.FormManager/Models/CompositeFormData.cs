/*
 * Holds the data of one composite form instance: its mobile screen data and its parameter data,
 * both read as collections from the underlying model fields. FindParameterData looks up one
 * parameter's data by the parameter name.
 */
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.FormManager.Models;

/// <summary>
/// Model representing composite form data.
/// </summary>
[Model("FORMBASE_CFDATA")]
public class CompositeFormData : ObjectModel, ICompositeFormData
{
    /// <inheritdoc />
    public CompositeFormData(ExchangeObject dataSource)
        : base(dataSource)
    {
    }

    /// <inheritdoc />
    public IEnumerable<ICompositeFormScreenData> MobileScreenDataCollection => BaseUtil.ObjectModelFieldValueToCollection<ICompositeFormScreenData>(this["MobileScreenDataCollection"]);

    /// <inheritdoc />
    public IEnumerable<ICompositeFormParameterData> ParameterDataCollection => BaseUtil.ObjectModelFieldValueToCollection<ICompositeFormParameterData>(this["ParameterDataCollection"]);

    /// <inheritdoc />
    public ICompositeFormParameterData FindParameterData(string parameterName)
    {
        // Re-reads the collection on each call and scans it in order; the name match is exact and
        // case-sensitive, and the first match is returned, or null if none matches.
        return ParameterDataCollection.Cast<ICompositeFormParameterData>().Where(p => p.Parameter.Name == parameterName).FirstOrDefault();
    }
}
