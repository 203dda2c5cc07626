/*
 * Holds the persisted list of enrolled environments and picks the current one by matching the last
 * used environment id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class EnrollmentConfiguration
	{
		[DataMember]
		public List<EnrolledEnvironment> Environments { get; set; }

		[DataMember]
		public string LastUsedEnvironmentId { get; set; }

		public EnrolledEnvironment CurrentEnvironment
		{
			get
			{
				// Matches on the nested Environment.Id, not the entry's own Id. With no match the
				// first entry is taken, an empty list makes First throw, and a null list yields
				// null.
				var currentEnvironment = Environments?.FirstOrDefault( x => x.Environment.Id == LastUsedEnvironmentId );
				return currentEnvironment ?? Environments?.First();
			}
		}

		[DataMember]
		public string EnrollmentProviderId { get; set; }
	}
}
