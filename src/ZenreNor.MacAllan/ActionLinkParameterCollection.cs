using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenreNor.MacAllan
{
  /// <summary>
  ///   <para>Represents a strongly typed, read-only collection of <see cref="ActionLinkParameter"/>.</para>
  /// </summary>
  public sealed class ActionLinkParameterCollection : ReadOnlyCollection<ActionLinkParameter>, IEquatable<ActionLinkParameterCollection>
  {

    /// <summary>
    ///   <para>An empty <see cref="ActionLinkParameterCollection"/> object.</para>
    /// </summary>
    public static ActionLinkParameterCollection Empty { get; } = new ActionLinkParameterCollection(new List<ActionLinkParameter>(0));

    /// <summary>
    ///   <para>Initializes a new instance of the <see cref="ActionLinkParameterCollection"/> class that is a read-only wrapper around the specified
    ///         list.</para>
    /// </summary>
    public ActionLinkParameterCollection(IList<ActionLinkParameter> actionLinkParameters) : base(actionLinkParameters)
    {

    }

    /// <summary>
    ///   <para>Gets an <see cref="ActionLinkParameter" /> with the matching <see cref="ActionParameter.Name"/>.</para>
    /// </summary>
    /// <param name="parameterName">Get the parameter with this <see cref="ActionParameter.Name"/>.</param>
    public ActionLinkParameter this[String parameterName]
    {
      // This is a linear scan with an ordinal, case-sensitive match on Name. It returns the first
      // match, or null when no parameter matches.
      get { return this.FirstOrDefault(parameter => parameter.Name.Equals(parameterName, StringComparison.Ordinal)); }
    }

    /// <summary>
    ///   <para>Throws an exception if any entry in <see cref="ActionLinkParameter.Value"/> or <see cref="ActionResource.Text"/> contains any character
    ///         that may not be present in a read-only facile field.</para>
    /// </summary>
    public void ThrowIfContainsInvalidValue()
    {
      // This stops at the first parameter that throws; later parameters are not checked.
      foreach (var actionLinkParameter in this)
      {
        actionLinkParameter.ThrowIfContainsInvalidValue();
      }
    }

    /// <inheritdoc />
    public override Int32 GetHashCode()
    {
      unchecked
      {
        var hash = 17;
        foreach (var actionLinkParameter in this)
        {
          // ActionLinkParameter's own hash code is per instance; equal parameters have equal names.
          hash = hash * 31 + (actionLinkParameter?.Name?.GetHashCode() ?? 0);
        }

        return hash;
      }
    }

    /// <inheritdoc />
    public override Boolean Equals(Object obj)
    {
      return Equals(obj as ActionLinkParameterCollection);
    }

    /// <inheritdoc />
    public Boolean Equals(ActionLinkParameterCollection other)
    {
      // Equality depends on order. Two collections are equal only with the same count and pairwise
      // equal parameters at each index. Null is never equal.
      if (other == null || Count != other.Count)
      {
        return false;
      }

      // Each pair is compared with ActionLinkParameter.Equals, so it follows
      // ActionLinkParameterComparer's rules.
      for (var i = 0; i < Count; ++i)
      {
        if (!this[i].Equals(other[i]))
        {
          return false;
        }
      }

      return true;
    }

  }
}
