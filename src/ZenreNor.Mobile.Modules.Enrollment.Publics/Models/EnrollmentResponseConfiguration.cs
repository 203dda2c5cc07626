/*
 * Receives the enrollment configuration from a service reply under camelCase member names and
 * turns it into the persisted EnrollmentConfiguration. The conversion is implicit, so assigning
 * this type to an EnrollmentConfiguration runs it without a cast.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class EnrollmentResponseConfiguration
	{
		[DataMember( Name = "environments" )]
		public List<EnrollmentResponseEnrolledEnvironment> Environments { get; set; }

		[DataMember( Name = "enrollmentProviderId" )]
		public string EnrollmentProviderId { get; set; }
		
		public static implicit operator EnrollmentConfiguration(EnrollmentResponseConfiguration enrollmentResponseConfiguration)
		{
			return new EnrollmentConfiguration
			{
				EnrollmentProviderId = enrollmentResponseConfiguration.EnrollmentProviderId,
				Environments = new List<EnrolledEnvironment>( enrollmentResponseConfiguration.Environments.Select( enrolledEnvironment => ( EnrolledEnvironment ) enrolledEnvironment ) )
			};
		}
	}
}
