/*
 * Carries the relay key and environment id from a service reply and converts implicitly into
 * HasRelayData through its two-argument constructor.
 */
using System.Runtime.Serialization;

using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class EnrollmentResponseHasRelay
	{
		[DataMember( Name = "relayKey" )]
		public string RelayKey { get; set; }

		[DataMember( Name = "environmentId" )]
		public string EnvironmentId { get; set; }

		public static implicit operator HasRelayData(EnrollmentResponseHasRelay enrollmentResponseHasRelay)
		{
			// HASRelayEndPoint is not set by this conversion and stays null.
			return enrollmentResponseHasRelay == null ? null : new HasRelayData( enrollmentResponseHasRelay.RelayKey, enrollmentResponseHasRelay.EnvironmentId );
		}
	}
}
