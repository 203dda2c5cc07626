using System;

namespace ZenreNor.MacAllan
{
  /// <summary>
  /// (Controller) Action attribute. Gives the action description an culture-specific translation.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
  public sealed class ActionTextAttribute : Attribute
  {
    public ActionTextAttribute(string keyID)
    {
      ResourceKey = keyID;
    }

    /// <summary>
    /// The action's description
    /// </summary>
    public string Text
    {
      get { return MacAllanResources.FindResource(ResourceKey); }
    }

    public string ResourceKey { get; }
  }
}
