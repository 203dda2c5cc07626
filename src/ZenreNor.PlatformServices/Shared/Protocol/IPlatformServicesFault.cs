namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Any of our types of exceptions can implement this interface,
	/// we will then know how to turn them into a SoapFault to send over
	/// the wire, an IPlatformServicesFault which provides details about the
	/// fault will be sent to the client as well as the standard soap
	/// fields which are populated according to the WSPSL ( section 5.1.2 )
	///
	/// FAULTCODE: SOAP 1.1 : one of the fault code constructs wsse:InvalidSecurityToken,
	///            wsse:InvalidSecurity, wsse:FailedAuthentication, wsse:FailedCheck and
	///            wsse:SecurityTokenUnavailable or wsse:InvalidSecurityTokenReferenceType
	///            when applicable
	///
	///            SOAP 1.2 : the Value element MUST contain one of the fault code constructs;
	///            wsse:InvalidSecurityToken, wsse:InvalidSecurity, wsse:FailedAuthentication,
	///            wsse:FailedCheck and wsse:SecurityTokenUnavailable or
	///            wsse:InvalidSecurityTokenReferenceType when applicable ( this text appears
	///            identical in version 1.0 anyway )
	///</summary>
	public interface IPlatformServicesFault
	{
		/// <summary>
		/// Text written to logs for this fault, apart from the details sent to the client.
		/// </summary>
		string ToLogString();
	}
}
