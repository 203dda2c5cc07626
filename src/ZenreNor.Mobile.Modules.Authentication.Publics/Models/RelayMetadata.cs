/*
 * Data-contract wrapper holding the serialized array of relay endpoints.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Publics.Models
{
	using System.Runtime.Serialization;

	[DataContract]
	public class RelayMetadata
	{
		[DataMember]
		public RelayEndpoint[] Endpoints { get; set; }
	}
}
