/*
 * Enumerates result codes for an identity document authentication process, covering document
 * scanning and validity, patient lookup, residence permits, Wid checks and passport sides. Each
 * member has an explicit value, and together they run from 0 to 23 with no gaps or repeats. The
 * numbers therefore stay fixed if members are reordered, and a new member takes 24 to keep the
 * sequence unbroken.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public enum IdentityDocumentAuthenticationProcessResult
	{
		Undefined				=  0,
		DocumentAuthenticityCheckFailed = 1,                                                                                                      
		DocumentExpired			=  2,                                                                                                                         
		DocumentInvalid			=  3,                                                                                                                           
		DocumentTypeInvalid		=  4,                                                                                                                       
		DocumentScanFailed		=  5,                                                                                                                       
		DocumentScanSucceeds	=  6,                                                                                                                       
		IncorrectPatientInfo	=  7,                                                             
		LoginSucceeds           =  8,
		PatientIsExcluded		=  9,                                                                                                                         
		PatientNotFound			= 10,                                                                                                                            
		PatientResidencePermitNotFound = 11,
		PatientNotValidated     = 12,
		PatientFound				= 13,
		PatientResidencePermitFound	= 14,
		WidCheckFailed				= 15,
		WidCheckSkipped				= 16,
		WidCheckSucceeded			= 17,
		PatientBySearchFieldsNotFound	= 18,
		PatientBySearchFieldsFound		= 19,
		UnsupportedPassportType				= 20,
		PassportBackSideSucceeds			= 21,
		PassportFrontSideSucceeds			= 22,
		/// <summary>
		/// A revoked document has its own code, 23, separate from the general Wid check failure at
		/// 15, so code that handles failures may need to check both.
		/// </summary>
		WidCheckDocumentRevoked				= 23

	}
}
