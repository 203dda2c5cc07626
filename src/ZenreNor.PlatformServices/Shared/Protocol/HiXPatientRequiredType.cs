// Version 2009/10/12

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Only the first three members have explicit values. The rest number on implicitly from 3, so
	/// ActiveContext is 3 and areCast is 34, and inserting a member shifts every later number.
	/// </summary>
	public enum HiXPatientRequiredType
	{
		Required		= 0,
		Optional		= 1,
		None			= 2,
		ActiveContext,
		Always,
		AlwaysRequired,
		CheckPermission,
		DefaultGroup,
		DefaultPatient,
		DoesNotMatter,
		Exists,
		False,
		ForView,
		Forbidden,
		HiXTag,
		Id,
		IfObjectReferenceNullable,
		IfPresent,
		Ignore,
		IsOptional,
		Never,
		No,
		NotRequired,
		Null,
		OptionalParameter,
		Patient,
		PatientAllowed,
		PatientNotRequired,
		Recommended,
		RequiredAtHixServer,
		RequiredExceptInsertMode,
		Undefined,
		User,
		Yes,
		areCast,
	}
}
