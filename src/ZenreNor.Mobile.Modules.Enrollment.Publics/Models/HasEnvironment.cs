/*
 * Persisted environment details; unlike the bool flags on EnrolledEnvironment, Internet and
 * Intranet here are strings.
 */
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class HasEnvironment
	{
		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public string Id { get; set; }

		[DataMember]
		public string Internet { get; set; }

		[DataMember]
		public string Intranet { get; set; }

		[DataMember]
		public string Name { get; set; }
	}
}
