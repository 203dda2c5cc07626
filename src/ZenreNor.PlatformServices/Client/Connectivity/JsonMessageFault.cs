/*
 * Holds a fault read from JSON: a reason text and a structured detail, both optional and
 * serialized under the names "reason" and "detail".
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
  [CSJsonObject(DisableMissingOptionalMemberLogMessage = true)]
  public sealed class JsonMessageFault
  {
    /// <summary>
    /// Leaves both properties null until they are set.
    /// </summary>
    public JsonMessageFault()
    {
    }

    internal JsonMessageFault(IPlatformServicesFault detail, string reason)
    {
      Detail = detail;
      Reason = reason;
    }

    [CSJsonProperty(Name = "reason", IsRequired = false)] public string Reason { get; internal set; }

    [CSJsonProperty(Name = "detail", IsRequired = false)] public IPlatformServicesFault Detail { get; internal set; }
  }
}
