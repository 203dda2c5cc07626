using System.Runtime.Serialization;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models.Enum;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	/// <summary>
	/// Structure version 1 of the persisted enrollment; changing the data members changes what is
	/// stored.
	/// </summary>
	[DataStructureVersion( 1 )]
	[DataContract( Namespace = Constants.DtoNamespace )]
	public class Enrollment
	{
		[DataMember]
		public string AdditionalInformation { get; set; }

		[DataMember]
		public EnrollmentConfiguration Configuration { get; set; }

		[DataMember]
		public string CorrelationId { get; set; }

		[DataMember]
		public string Id { get; set; }

		[DataMember]
		public string Message { get; set; }

		[DataMember]
		public string ProviderId { get; set; }

		[DataMember]
		public EnrollmentStatus StatusData { get; set; }

		[DataMember]
		public string UserDescription { get; set; }

		[DataMember]
		public string UserName { get; set; }

		[DataMember]
		public string HealthcareInstitutionName { get; set; }
		
		[DataMember]
		public string AuthenticationResultUsername { get; set; }

		/// <summary>
		/// Create a new enrollment
		/// </summary>
		public Enrollment() 
		{ 
		}

		/// <summary>
		/// Create an enrollment from an existing one.
		/// </summary>
		public Enrollment( Enrollment enrollment )
		{
			AdditionalInformation = enrollment.AdditionalInformation;
			Configuration = enrollment.Configuration;
			CorrelationId = enrollment.CorrelationId;
			Id = enrollment.Id;
			Message = enrollment.Message;
			ProviderId = enrollment.ProviderId;
			StatusData = enrollment.StatusData;
			UserDescription = enrollment.UserDescription;
			UserName = enrollment.UserName;
			HealthcareInstitutionName = enrollment.HealthcareInstitutionName;
			// The null-coalescing with null has no effect; the value is copied as is.
			AuthenticationResultUsername = enrollment.AuthenticationResultUsername ?? null;
		}

		/// <summary>
		/// Returns the user's description that is presented to the end user on the login screen (for instance to show that you are logging in on behalf of a specific physician)
		/// </summary>
		public virtual string CalculatedUserDescription => string.IsNullOrWhiteSpace( UserDescription ) ? UserName : UserDescription;
		/// <summary>
		/// Returns the healthcareinstitution's description (name) that is presented to the end user on the login screen (for instance to show that you are logging in at a specific department instead of the whole hospital group)
		/// </summary>
		public virtual string CalculatedHealthcareInstitutionDescription => HealthcareInstitutionName ?? ProviderId;
	}
}
