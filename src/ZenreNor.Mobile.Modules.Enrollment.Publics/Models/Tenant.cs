/*
 * Serializable record of a tenant id, client id and resource, held by an enrolled environment.
 */
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class Tenant
	{
		[DataMember]
		public string TenantId { get; set; }

		[DataMember]
		public string ClientId { get; set; }

		[DataMember]
		public string Resource { get; set; }
	}
}
