// Version 2009/05/18

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Outcomes of a barcode login. Every member has an explicit value from 0 to 11, so reordering
	/// the members keeps each number, and Undefined is the default.
	/// </summary>
	public enum BarcodeLoginResult
	{
		Undefined               =  0,
		AppointmentNotFound		=  1,
		AppointmentNotToday		=  2,
		BirthDateGenderNotMatch =  3,
		DecodeBarcodeFailed     =  4,
		Failed					=  5,
		NoSignature             =  6,
		PatientNotFound			=  7,
		Succeeds				=  8,
		TicketExpired			=  9,
		VerificationFailed		= 10,
		VerificationSucceeds    = 11,
	}
}
