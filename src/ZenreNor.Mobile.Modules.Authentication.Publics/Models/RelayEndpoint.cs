/*
 * Data-contract entry for one relay: its endpoint, connection count and group, each serialized as
 * a DataMember.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Publics.Models
{
	using System.Runtime.Serialization;

	[DataContract]
	public class RelayEndpoint
	{
		[DataMember]
		public string Endpoint { get; set; }

		[DataMember]
		public int ConnectionCount { get; set; }

		[DataMember]
		public string Group { get; set; }
	}
}
