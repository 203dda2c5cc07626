using System;

namespace ZenreNor.PlatformServices.Shared
{
  /// <summary>
  /// Attribute to specify parameters for service operations. Can be used on methods in
  /// classes decorated with <see cref="ServiceContractAttribute"/>
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class OperationContractAttribute : Attribute
  {
    /// <summary>
    /// Constructs new attribute instance
    /// </summary>
    public OperationContractAttribute()
    {
    }

    /// <summary>
    /// The action to send the message with when calling the service operation
    /// </summary>
    public string Action { get; set; }

    /// <summary>
    /// A null Name leaves the name for the operation to be decided by the code that reads this
    /// attribute.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// The reply action to validate the response from the service
    /// </summary>
    public string ReplyAction { get; set; }
  }
}
