using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
// ReSharper disable AnnotateNotNullParameter
// ReSharper disable AnnotateNotNullTypeMember

namespace ZenreNor.PlatformServices.Extensions
{
  /// <summary>
  /// Provides extended methods for Exchange class and its siblings
  /// </summary>
  public static class ExchangeExtension
  {
    /// <summary>
    /// Determines whether specific <see cref="ViewIdentity"/> is available in <paramref name="viewVersions"/>
    /// </summary>
    /// <param name="viewVersions">The view versions to search in</param>
    /// <param name="viewIdentity">The view identity to search for</param>
    /// <returns>
    /// True if specific <paramref name="viewIdentity"/> is available in <paramref name="viewVersions"/>; otherwise false
    /// </returns>
    public static bool HasViewIdentity(this IEnumerable<ViewVersion> viewVersions, ViewIdentity viewIdentity)
    {
      // Throws if viewVersions is null. An empty sequence yields false. Stops at the first version
      // whose identity part matches, so duplicates are harmless.
      foreach (ViewVersion viewVersion in viewVersions)
      {
        // Only the identity part is compared, so a view present in any version counts as a match.
        if (viewVersion.GetViewIdentityOnly() == viewIdentity)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Create a basic filter based on specified collection ObjectIds
    /// </summary>
    /// <param name="collection">The collection to create filter for</param>
    /// <returns>A FilterSet matching any of the objects in the collection (equal to)</returns>
    /// <exception cref="InvalidOperationException">If collection is empty</exception>
    public static FilterSet ToFilter(this HiXCollectionReference collection)
    {
      // Or-combined, so the filter matches an object whose id equals any one of the references.
      FilterSet filterSet = new FilterSet(FilterType.Or);
      // An Or set with no children would have no defined meaning, so an empty collection is
      // rejected instead of returning a filter that matches nothing or everything.
      if (collection.Count == 0)
      {
        throw new InvalidOperationException("Collection is empty");
      }

      foreach (HiXObjectReference referenceId in collection)
      {
        // The empty field name leaves each expression comparing against the object id itself.
        // Duplicate references produce duplicate, redundant expressions.
        filterSet.Filters.Add(new FilterExpression(string.Empty, FilterOperator.Equal,
          new FilterObjectIdValue(referenceId)));
      }

      return filterSet;
    }

    /// <summary>
    /// Wrap Exchange Collection in a status code with an optional message.
    /// </summary>
    /// <param name="exchangeCollection">The exchange collection to wrap</param>
    /// <param name="status">The status code</param>
    /// <param name="statusMessage">Optional status message</param>
    /// <typeparam name="T">The type of the status code</typeparam>
    /// <returns>Wrapped exchange collection with status code and message</returns>
    public static ExchangeCollectionWithStatus<T> WithStatus<T>(this ExchangeCollection exchangeCollection, T status, string statusMessage = null) where T : struct, Enum
    {
      // The collection is wrapped as given, even when null. Use WithStatusOrNull to get null back
      // instead.
      return new ExchangeCollectionWithStatus<T>
      {
        Collection = exchangeCollection,
        Status = status,
        Message = statusMessage
      };
    }

    /// <summary>
    /// Wrap Exchange Object in a status code with an optional message.
    /// </summary>
    /// <param name="exchangeObject">The exchange object to wrap</param>
    /// <param name="status">The status code</param>
    /// <param name="statusMessage">Optional status message</param>
    /// <typeparam name="T">The type of the status code</typeparam>
    /// <returns>Wrapped exchange object with status code and message</returns>
    public static ExchangeObjectWithStatus<T> WithStatus<T>(this ExchangeObject exchangeObject, T status, string statusMessage = null) where T : struct, Enum
    {
      // The object is wrapped as given, even when null, so callers may receive a wrapper with a
      // null Object.
      return new ExchangeObjectWithStatus<T>
      {
        Object = exchangeObject,
        Status = status,
        Message = statusMessage
      };
    }

    /// <summary>
    /// Wrap Exchange Collection in a status code with an optional message if the <see cref="ExchangeCollection"/> is not <see langword="null"/>.
    /// </summary>
    /// <param name="exchangeCollection">The exchange collection to wrap</param>
    /// <param name="status">The status code</param>
    /// <param name="statusMessage">Optional status message</param>
    /// <typeparam name="T">The type of the status code</typeparam>
    /// <returns>Wrapped exchange collection with status code and message if the <see cref="ExchangeCollection"/> is not <see langword="null"/>, otherwise <see langword="null"/></returns>
    public static ExchangeCollectionWithStatus<T> WithStatusOrNull<T>(this ExchangeCollection exchangeCollection, T status, string statusMessage = null) where T : struct, Enum
    {
      // A null collection yields a null wrapper, so callers can pass a missing result straight
      // through without checking it first.
      if (exchangeCollection is null)
      {
        return null;
      }

      return new ExchangeCollectionWithStatus<T>
      {
        Collection = exchangeCollection,
        Status = status,
        Message = statusMessage
      };
    }

    /// <summary>
    /// Wrap Exchange Object in a status code with an optional message if the <see cref="ExchangeObject"/> is not <see langword="null"/>.
    /// </summary>
    /// <param name="exchangeObject">The exchange object to wrap</param>
    /// <param name="status">The status code</param>
    /// <param name="statusMessage">Optional status message</param>
    /// <typeparam name="T">The type of the status code</typeparam>
    /// <returns>Wrapped exchange object with status code and message if the <see cref="ExchangeObject"/> is not <see langword="null"/>, otherwise <see langword="null"/></returns>
    public static ExchangeObjectWithStatus<T> WithStatusOrNull<T>(this ExchangeObject exchangeObject, T status, string statusMessage = null) where T : struct, Enum
    {
      // A null object yields a null wrapper, so no wrapper ever carries a null Object from this
      // method.
      if (exchangeObject is null)
      {
        return null;
      }

      return new ExchangeObjectWithStatus<T>
      {
        Object = exchangeObject,
        Status = status,
        Message = statusMessage
      };
    }

    /// <summary>
    /// Checks if <see cref="ExchangeObject"/> is <see langword="null"/> or if <see cref="HiXObjectReference"/> is reserved
    /// </summary>
    /// <param name="exchangeObject">The exchangeObject to validate</param>
    /// <returns><see langword="true"/> if <see cref="ExchangeObject"/> is <see langword="null"/> or <see cref="HiXObjectReference"/> is reserved, otherwise <see langword="false"/></returns>
    public static bool IsNullOrVoid(this ExchangeObject exchangeObject)
    {
      if (exchangeObject == null)
      {
        return true;
      }

      // Reaching ObjectId here requires the non-null check above. A null object would otherwise
      // throw.
      if (exchangeObject.ObjectId.IsVoid)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Checks if <see cref="ExchangeCollection"/> is <see langword="null"/> or if <see cref="ExchangeCollection"/> is empty
    /// </summary>
    /// <param name="collection">The collection to validate</param>
    /// <returns><see langword="true"/> if <see cref="ExchangeCollection"/> is <see langword="null"/> or empty, otherwise <see langword="false"/></returns>
    public static bool IsNullOrEmpty(this ExchangeCollection collection)
    {
      if (collection == null)
      {
        return true;
      }

      if (collection.Count == 0)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Checks if <see cref="HiXObjectReference"/> is <see langword="null"/> or is Reserved
    /// </summary>
    /// <param name="objectId">The object reference to validate</param>
    /// <returns><see langword="true"/> if <paramref name="objectId"/> is <see langword="null"/> or Reserved, otherwise <see langword="false"/></returns>
    public static bool IsNullOrVoid(this HiXObjectReference objectId)
    {
      // The cast makes the comparison use the type's own equality operator against null rather
      // than a plain reference check.
      if (objectId == (HiXObjectReference) null)
      {
        return true;
      }

      // Evaluated only once null has been ruled out, because IsVoid is read from the instance.
      if (objectId.IsVoid)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Checks if <see cref="HiXCollectionReference"/> is <see langword="null"/> or if <see cref="HiXCollectionReference"/> is empty
    /// </summary>
    /// <param name="objectIds">The collection to validate</param>
    /// <returns><see langword="true"/> if <see cref="HiXCollectionReference"/> is <see langword="null"/> or empty, otherwise <see langword="false"/></returns>
    public static bool IsNullOrEmpty(this HiXCollectionReference objectIds)
    {
      if (objectIds == null)
      {
        return true;
      }

      if (objectIds.Count == 0)
      {
        return true;
      }

      return false;
    }
  }
}
