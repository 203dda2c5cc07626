using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Nutrition.Extensions
{
  /// <summary>
  /// Extension method om te werken met ExchangeCollections
  /// </summary>
  public static class ExchangeCollectionExtensions
  {
    /// <summary>
    /// Converteer <paramref name="collection"/> naar een <see cref="IEnumerable{T}"/> met de gegeven typeparameter.
    /// </summary>
    /// <typeparam name="T">Type van de <see cref="IEnumerable{T}"/></typeparam>
    /// <param name="collection">Te converteren <see cref="ExchangeCollection"/></param>
    /// <returns>Een <see cref="IEnumerable{T}"/> met het gegeven type.</returns>
    public static IEnumerable<T> ToTypedCollection<T>(this ExchangeCollection collection) where T : ObjectModel
    {
      // Each T must have a public constructor that takes an ExchangeObject, or CreateInstance
      // throws at run time. The result is deferred, so a new model is created each time it is
      // enumerated.
      return collection
        .Cast<ExchangeObject>()
        .Select(obj => (T)System.Activator.CreateInstance(typeof(T), obj));
    }
  }
}
