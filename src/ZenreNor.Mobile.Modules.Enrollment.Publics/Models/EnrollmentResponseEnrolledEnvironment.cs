/*
 * Holds one environment entry from a service reply and converts implicitly into the persisted
 * EnrolledEnvironment. Id and both bool flags are copied as they are.
 */
using System.Runtime.Serialization;

using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class EnrollmentResponseEnrolledEnvironment
	{
		[DataMember( Name = "id" )]
		public string Id { get; set; }

		[DataMember( Name = "internet" )]
		public bool Internet { get; set; }

		[DataMember( Name = "intranet" )]
		public bool Intranet { get; set; }

		[DataMember( Name = "environment" )]
		public EnrollmentResponseHasEnvironment Environment { get; set; }

		[DataMember( Name = "tenant" )]
		public EnrollmentResponseTenant Tenant { get; set; }

		[DataMember( Name = "hasRelay" )]
		public EnrollmentResponseHasRelay HasRelay { get; set; }

		public static implicit operator EnrolledEnvironment(EnrollmentResponseEnrolledEnvironment enrollmentResponseConfiguration)
		{
			return new EnrolledEnvironment
			{
				Id = enrollmentResponseConfiguration.Id,
				Internet = enrollmentResponseConfiguration.Internet,
				Intranet = enrollmentResponseConfiguration.Intranet,
				Environment = enrollmentResponseConfiguration.Environment,
				Tenant = enrollmentResponseConfiguration.Tenant,
				HasRelay = enrollmentResponseConfiguration.HasRelay
			};
		}
	}
}
