/*
 * Persisted relay settings. The two-argument constructor fills only the key and environment id, so
 * HASRelayEndPoint stays null unless assigned.
 */
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class HasRelayData
	{
		[DataMember]
		public string RelayKey { get; set; }

		[DataMember]
		public string EnvironmentId { get; set; }

		[DataMember]
		public string HASRelayEndPoint { get; set; }

		public HasRelayData()
		{
		}

		public HasRelayData(string relayKey, string environmentId)
		{
			RelayKey = relayKey;
			EnvironmentId = environmentId;
		}
	}
}
