/*
 * Persisted form of one enrolled environment: reachability flags plus nested environment, tenant
 * and relay data. EnrollmentConfiguration keeps a list of these.
 */
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class EnrolledEnvironment
	{
		[DataMember]
		public string Id { get; set; }

		[DataMember]
		public bool Internet { get; set; }

		[DataMember]
		public bool Intranet { get; set; }

		[DataMember]
		public HasEnvironment Environment { get; set; }

		[DataMember]
		public Tenant Tenant { get; set; }

		[DataMember]
		public HasRelayData HasRelay { get; set; }
	}
}
