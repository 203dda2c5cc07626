using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.MacAllan
{
  /// <summary>
  /// An internal class for when actions, forms resources, need to be runtime changed.
  ///  This only occurs with the IStreamed resource.
  /// </summary>
  internal sealed class ActionResource
  {
    public string Id { get; set; }

    public string Text { get; set; }

    /// <summary>
    /// The ReadOnly state.
    /// </summary>
    public bool ReadOnly
    {
      get; set;
    }
    public static ActionResource AddOrUpdate(ActionResource actionResource, string value)
    {
      if (actionResource == null)
      {
        actionResource = new ActionResource();
      }

      actionResource.ReadOnly = false;
      actionResource.Text = value;
      return actionResource;
    }
  }
}
