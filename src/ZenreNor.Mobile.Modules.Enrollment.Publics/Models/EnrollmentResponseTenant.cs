using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	/// <summary>
	/// Server response shape of a tenant; converts to the stored Tenant.
	/// </summary>
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class EnrollmentResponseTenant
	{
		[DataMember( Name = "tenantId" )]
		public string TenantId { get; set; }

		[DataMember( Name = "clientId" )]
		public string ClientId { get; set; }

		[DataMember( Name = "resource" )]
		public string Resource { get; set; }

		/// <summary>
		/// A null tenant converts to null.
		/// </summary>
		public static implicit operator Tenant(EnrollmentResponseTenant enrollmentResponseTenant)
		{
			return enrollmentResponseTenant == null ? null : new Tenant
			{
				TenantId = enrollmentResponseTenant.TenantId,
				ClientId = enrollmentResponseTenant.ClientId,
				Resource = enrollmentResponseTenant.Resource
			};
		}
	}
}
