/*
 * Serializable pair of strings naming an authentication method and its serialized credentials;
 * SecurityTokenServiceSecurityToken counts the first and encrypts the second.
 */
namespace ZenreNor.PlatformServices.Shared.Security
{
  using System;
  using System.Runtime.Serialization;

  [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
  [Serializable]
  public sealed class AuthenticationMethodCredentials
  {
    [DataMember]
    public string AuthenticationMethod { get; set; }

    [DataMember]
    public string SerializedCredentials { get; set; }
  }
}
