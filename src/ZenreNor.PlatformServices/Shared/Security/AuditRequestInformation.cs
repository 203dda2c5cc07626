/*
 * Data contract carrying three free-form strings about a request for auditing; no value is checked
 * or required, so any member may be null.
 */
namespace ZenreNor.PlatformServices.Shared.Security
{
  using System;
  using System.Runtime.Serialization;

  [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
  [Serializable]
  public sealed class AuditRequestInformation
  {
    [DataMember]
    public string ModuleName { get; set; }

    [DataMember]
    public string RequestUrl { get; set; }

    [DataMember]
    public string ExtraInfo { get; set; }
  }
}
