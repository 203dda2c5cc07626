/*
 * Maps an environment entry from the enrollment service's response onto the stored HasEnvironment
 * model. The data contract reads the server's lowercase member names, and the implicit operator
 * copies the five strings across, so a response environment can be assigned wherever a
 * HasEnvironment is expected.
 */
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	/// <summary>
	/// Server response shape of an environment; converts to the stored HasEnvironment.
	/// </summary>
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class EnrollmentResponseHasEnvironment
	{
		/// <summary>
		/// The explicit Name sets the serialized key to the server's lowercase spelling instead of
		/// the property's own name.
		/// </summary>
		[DataMember( Name = "description" )]
		public string Description { get; set; }

		[DataMember( Name = "id" )]
		public string Id { get; set; }

		[DataMember( Name = "internet" )]
		public string Internet { get; set; }

		[DataMember( Name = "intranet" )]
		public string Intranet { get; set; }

		[DataMember( Name = "name" )]
		public string Name { get; set; }

		/// <summary>
		/// A null environment converts to null.
		/// </summary>
		public static implicit operator HasEnvironment(EnrollmentResponseHasEnvironment enrollmentResponseHasEnvironment)
		{
			// A null response environment passes through as null rather than failing on member
			// access.
			return enrollmentResponseHasEnvironment == null ? null : new HasEnvironment
			{
				Description = enrollmentResponseHasEnvironment.Description,
				Id = enrollmentResponseHasEnvironment.Id,
				Internet = enrollmentResponseHasEnvironment.Internet,
				Intranet = enrollmentResponseHasEnvironment.Intranet,
				Name = enrollmentResponseHasEnvironment.Name
			};
		}
	}
}
