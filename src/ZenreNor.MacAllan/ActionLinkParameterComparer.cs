using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.MacAllan
{
  /// <summary>
  ///   <para>Determines whether two <see cref="ActionLinkParameter"/> objects are equal, considering they should be equal if their type, name, environmentvariable and value type fields are equal.
  ///         The normal <see cref="ActionLinkParameter.Value"/> is not considered because of optional parameters.</para>
  /// </summary>
  public class ActionLinkParameterComparer : IEqualityComparer<ActionLinkParameter>
  {
    private static ActionLinkParameterComparer _instance;

    /// <summary>
    ///   <para>Returns a singleton instance of this comparer.</para>
    /// </summary>
    public static ActionLinkParameterComparer Instance
    {
      get { return _instance ?? (_instance = new ActionLinkParameterComparer()); }
    }

    /// <inheritdoc />
    public Boolean Equals(ActionLinkParameter x, ActionLinkParameter y)
    {
      // x must not be null. A null y is unequal.
      if (y == null)
      {
        return false;
      }

      if (x.HasBelongsToLogic != y.HasBelongsToLogic || x.BelongsToLogicClassIds.Count() != y.BelongsToLogicClassIds.Count())
      {
        return false;
      }

      // The ids are compared pairwise in enumeration order.
      var xIds = x.BelongsToLogicClassIds.ToList();
      var yIds = y.BelongsToLogicClassIds.ToList();

      for (var i = 0; i < xIds.Count(); i++)
      {
        if (xIds[i] != yIds[i])
        {
          return false;
        }
      }

      // EnvironmentVariable is typed Object, so != compares references. The string members compare
      // by value.
      if (x.ContextSearch != y.ContextSearch ||
          x.FieldPath != y.FieldPath ||
          x.Name != y.Name ||
          x.ParameterType != y.ParameterType ||
          x.SearchActionUri != y.SearchActionUri ||
          x.UseDefaultSearchAction != y.UseDefaultSearchAction ||
          x.UseApplicationContextObjectRelations != y.UseApplicationContextObjectRelations ||
          x.EnvironmentVariable != y.EnvironmentVariable)
      {
        return false;
      }

      // Value can be optional, so must be validated with DefaultValue
      return x.ActionParameter.IsOptional && x.HasValue != y.HasValue
        ? y.HasValue
          ? ActionHelper.ValueValidator.AreEqual(x.ActionParameter.DefaultValue, y.Value)
          : ActionHelper.ValueValidator.AreEqual(x.Value, y.ActionParameter.DefaultValue)
        : ActionHelper.ValueValidator.AreEqual(x.Value, y.Value);
    }

    /// <inheritdoc />
    public Int32 GetHashCode(ActionLinkParameter obj)
    {
      return obj.GetHashCode();
    }

  }
}
