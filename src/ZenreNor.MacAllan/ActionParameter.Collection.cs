/*
 * A list of ActionParameter that can be looked up by name with an ordinal, case-sensitive
 * comparison. The indexer returns the first match or null, and Contains and TryGetValue build on
 * it. Only code inside the assembly can construct it; Empty is one shared instance created with
 * zero capacity.
 */
namespace ZenreNor.MacAllan
{
  using System.Collections.Generic;
  using System.Linq;
  using System;

  public sealed class ActionParameterCollection : List<ActionParameter>
  {
    internal static ActionParameterCollection Empty { get; } = new ActionParameterCollection(0);

    internal ActionParameterCollection()
    {
      //No externals creation allowed
    }

    private ActionParameterCollection(Int32 capacity) : base(capacity)
    {
      //No externals creation allowed
    }

    /// <summary>
    /// Scans the list in order, so when two parameters share a name, the earlier one is returned.
    /// </summary>
    public ActionParameter this[String parameterName] => this.FirstOrDefault(parameter => parameter.Name.Equals(parameterName, StringComparison.Ordinal));

    public Boolean Contains(String parameterName) => this[parameterName] != null;

    public Boolean TryGetValue(String name, out ActionParameter result)
    {
      result = this[name];
      return result != null;
    }
  }
}
