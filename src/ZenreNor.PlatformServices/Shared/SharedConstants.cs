/*
 * Gathers shared constants and a few helpers: marker attributes for methods, claim type
 * identifiers, XML and action namespaces, header and option keys, role names, security token
 * names, view tokens, sentinel dates with date-splitting helpers, and report field type codes.
 * Apart from CSDateTime's static date fields, every value is a compile-time constant. Constants
 * are copied into callers at compile time, so changing one needs a rebuild of every assembly that
 * uses it. The one computed value, GetDataContextClaimName, joins an internal prefix with a class
 * id.
 */
using System;

namespace ZenreNor.PlatformServices.Shared
{
	/// <summary>
	/// Four marker attributes that carry no data, so only their presence on a method matters.
	/// AllowMultiple = false lets each one appear at most once per method, while different ones may
	/// be combined.
	/// </summary>
	public static class AllowExecution
	{
		/// <summary>
		/// Inherited = false, set on all four, means an overriding method does not pick the
		/// attribute up from its base when attributes are read with inheritance. Each override must
		/// therefore carry its own.
		/// </summary>
		[AttributeUsage( AttributeTargets.Method, AllowMultiple = false, Inherited = false )]
		public sealed class AsAuthenticatedUserAttribute : Attribute
		{
			public AsAuthenticatedUserAttribute()
			{
			}
		}

		[AttributeUsage( AttributeTargets.Method, AllowMultiple = false, Inherited = false )]
		public sealed class AsApplicationForAuthenticatedUserAttribute : Attribute
		{
			public AsApplicationForAuthenticatedUserAttribute()
			{
			}
		}

		[AttributeUsage( AttributeTargets.Method, AllowMultiple = false, Inherited = false )]
		public sealed class AsPreliminaryUserAttribute : Attribute
		{
			public AsPreliminaryUserAttribute()
			{
			}
		}

		[AttributeUsage( AttributeTargets.Method, AllowMultiple = false, Inherited = false )]
		public sealed class AsApplicationAttribute : Attribute
		{
			public AsApplicationAttribute()
			{
			}
		}
	}

	public static class SharedConstants
	{
		/// <summary>
		/// Each claim type is written out in full rather than built from ClaimTypeNamespace, so
		/// changing that constant moves none of the others. All of them except Role begin with its
		/// text.
		/// </summary>
		public static class ClaimTypes
		{
			public const string ClaimTypeNamespace = "http://schemas.zenrenor.com/ws/2011/05/identity/claims";
			public const string TokenId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/tokenid";
			public const string TokenSid = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/tokensid";
			public const string TokenReference = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/tokenreference";
			public const string AppId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/appId";
			public const string UserId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/userid";
			public const string UserObject = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/userobject";
			public const string ImpersonationUser = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/impersonationuser";
			public const string LogUser = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/loguser";
			public const string UserType = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/usertype";
			public const string UserName = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/username";
			public const string PatientId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/patientid";
			public const string TenantAuthorization = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/tenant/authorization";
			public const string TenantId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/tenant/id";
			public const string IsAuthenticated = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/isauthenticated";
			public const string InitialAuthenticationMethod = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/initialAuthenticationMethod";
			public const string InitialTokenId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/initialTokenId";
			public const string InitialTokenLifetime = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/initialTokenLifetime";
			public const string AuthenticationMethodId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/authenticationmethodid";
			public const string ClientHostAddress = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/clienthostaddress";
			public const string DelegateMode = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/delegateMode";
			public const string IsOnBehalfOf = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/isonbehalfof";
			/// <summary>
			/// Role uses the standard .NET role claim type, the same value as
			/// System.Security.Claims.ClaimTypes.Role. ClaimsPrincipal.IsInRole therefore works
			/// with these claims when the identity keeps its default role claim type.
			/// </summary>
			public const string Role = "http://schemas.microsoft.com/ws/2008/06/identity/claims/role";
			public const string Permission = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/permission";
			public const string AuthenticationLocationId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/authenticationlocationid";
			public const string WindowsRequesterSid = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/windowsrequestersid";
			public const string OrganisationId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/organisationid";
			public const string KioskId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/kioskid";
			public const string IdentityDocumentExpirationDate = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/identitydocumentexpirationdate";
			public const string IdentityDocumentPhotoSessionId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/identitydocumentphotosessionid";
			public const string SocialSecurityNumber = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/socialsecuritynumber";
			public const string OauthIdToken = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/oauth2/idtoken";
			public const string IsCarePortalApp = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/iscareportalapp";
			public const string HiXGroupId = "http://schemas.zenrenor.com/ws/2011/05/identity/claims/hixgroupid";

			#region Datacontext

			/// <summary>
			/// Kept internal; public callers build these names through GetDataContextClaimName.
			/// </summary>
			internal const string DataContextObjectClaim = "http://schemas.zenrenor.com/ws/2011/05/identity/claimsdatacontext_";

			/// <summary>
			/// Appends classId to the prefix with no separator, so a class id "X" gives the prefix
			/// followed directly by X. A null classId yields the bare prefix, since string
			/// concatenation treats null as empty.
			/// </summary>
			public static string GetDataContextClaimName( string classId )
			{
				return DataContextObjectClaim + classId;
			}

			#endregion
		}

		public static class Addressing
		{
			public static class Actions
			{
				public const string EncodedMessage = "http://schemas.zenrenor.com/platformservices/servicecontract/IEncodedMessage";
			}

			public static class Namespaces
			{
				public const string ZenreNor = "http://schemas.zenrenor.com/";
				public const string ServiceContractNS = "http://schemas.zenrenor.com/platformservices/servicecontract";
				public const string NotificationContractNS = "http://schemas.zenrenor.com/platformservices/notificationcontract";
				public const string DataContractNS = "http://schemas.zenrenor.com/platformservices/datacontract";
				/// <summary>
				/// Holds the same text as DataContractNS, so data contracts and collection data
				/// contracts share one XML namespace. Changing only one of the two would split
				/// types between two namespaces.
				/// </summary>
				public const string CollectionDataContractNS = "http://schemas.zenrenor.com/platformservices/datacontract";
				public const string EncodedMessageNS = "http://schemas.zenrenor.com/platformservices/encodedmessage";
				public const string ViewLockNS = "http://schemas.zenrenor.com/platformservices/views/lock";
				public const string DataTemplateExtensionNS = "http://schemas.zenrenor.com/platformservices/datatemplate/extensions";
				/// <summary>
				/// A fixed value defined by the WS-Security standard; it pairs with
				/// SecurityToken.WsUtilityPrefix.
				/// </summary>
				public const string WsUtilityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
			}
		}

		public static class Authentication
		{
			public const string SelectPatientAuthenticationMethodId = "SelectPatientAuthentication";
			public const string ClientAppAuthenticationMethodIdPrefix = "ClientAppAuthentication";
		}

		public static class RequestHeaders
		{
			public const string HeaderNamespace = "http://schemas.zenrenor.com/platformservices/2009/05/metadata";

			// The only headers we still allow accessing by default ( ie. in the absence of
			// an alternative )
			public const string Options = "RequestOptions";
			public const string ExecuteAs = "ExecuteAs";
		}

		// This defines nice keys for the dictionary we create when we deserialize the headers,
		// by using nice names we can avoid having to check for namespaces everywhere.
		public static class RequestOptions
		{
			public const string SessionId = "SessionId";
			public const string Audience = "Audience";
			public const string ClientCorrelation = "ClientCorrelation";
			public const string ForwardedFor = "ForwardedFor";
			public const string UserAgent = "UserAgent";
		}

		public static class ResponseHeaders
		{
			public const string IsFault = "IsFault";
		}

		public static class Roles
		{
			public const string Patient = "Patient";
			public const string CareGiver = "CareGiver";
			public const string PreliminaryUser = "PreliminaryUser";
			public const string ZisUser = "ZisUser";
			public const string WindowsUser = "WindowsUser";
			public const string CertificateServiceAccountUser = "CertificateServiceAccountUser";
		}

		public static class SecurityToken
		{
			/// <summary>
			/// The token type identifiers are full URIs, while the element-name constants below are
			/// bare local names with no namespace. The two sets are distinct strings and are not
			/// interchangeable.
			/// </summary>
			public const string InitHandshakeTokenType = "http://schemas.zenrenor.com/ws/2011/05/tokens/inithandshake";
			public const string SecurityTokenServiceTokenType = "http://schemas.zenrenor.com/ws/2011/05/tokens/ststoken";
			public const string TokenReferenceTokenType = "http://schemas.zenrenor.com/ws/2011/05/tokens/tokenreference";
			public const string TokenReferenceElementName = "TokenReference";
			public const string SecurityTokenServiceTokenElementName = "SecurityTokenServiceToken";
			public const string InitHandskakeTokenElementName = "InitHandshake";
			/// <summary>
			/// CustomTokenPrefix and WsUtilityPrefix are XML namespace prefixes. "wsu" is the
			/// prefix conventionally bound to the WS-Security utility namespace, and Id equals the
			/// local name of that namespace's Id attribute, written wsu:Id.
			/// </summary>
			public const string CustomTokenPrefix = "cct";
			public const string WsUtilityPrefix = "wsu";
			public const string Id = "Id";

			public static class Elements
			{
				public const string Data = "Data";
				public const string AuthData = "AuthenticationData";
				public const string AppId = "AppId";
				public const string AppVersion = "AppVersion";
				public const string SessionId = "SessionId";
				public const string Signature = "Signature";
				public const string Reference = "Reference";
			}
		}

		public static class Views
		{
			public const string VirtualViewToken = "~virtual";
			public const string InlineViewToken = "~inline";
			public const string ClientConstructedViewToken = "~client"; // we need this for view definitions constructed in the client
		}

		public static class CSDateTime
		{
			/// <summary>
			/// Each date is midnight with Unspecified kind. DateTime equality compares ticks only,
			/// so a Utc or Local value with the same clock reading compares equal. CSEMPTYDATE and
			/// CSEMPTYDT are a year apart, so a value equal to one never equals the other.
			/// </summary>
			public static DateTime CSEMPTYDATE = new DateTime( 102, 01, 01 );
			public static DateTime CSEMPTYDT = new DateTime( 101, 01, 01 );
			public static DateTime CSEODATE = new DateTime( 2999, 12, 31 );
			public static DateTime CSBODATE = new DateTime( 200, 01, 01 );
			public static DateTime CSSQLBODATE = new DateTime( 1753, 01, 01 );

			/// <summary>
			/// Returns only the time of day, placed on the OLE Automation base date. For a value
			/// whose OA number is 45000.75, Floor gives 45000, and the difference 0.75 converts
			/// back to 18:00 on that base date. Precision is that of the OA double, so ticks below
			/// a millisecond are lost.
			/// </summary>
			public static DateTime GetTimePart( DateTime dt )
			{
				double hdt, hdt2;

				hdt = dt.ToOADate();
				// OA numbers before the base date are negative, with the time stored as a positive
				// fraction, so the whole-day part is found by rounding toward zero. For -1.25,
				// Ceiling gives -1 and leaves a fraction of 0.25, which is 06:00. Zero takes the
				// Ceiling branch and yields midnight.
				if( hdt>0 )
					hdt2 = Math.Floor( hdt );
				else
					hdt2 = Math.Ceiling( hdt );

				return DateTime.FromOADate( Math.Abs(hdt-hdt2) );
			}

			/// <summary>
			/// Keeps the date, with the time set to midnight and the original Kind. GetTimePart
			/// does the reverse: it keeps the time and replaces the date.
			/// </summary>
			public static DateTime GetDatePart( DateTime dt )
			{
				return dt.Date;
			}
		}

		/// <summary>
		/// Data contract namespace of the shared protocol types; the same value as
		/// <see cref="Addressing.Namespaces.DataContractNS"/>.
		/// </summary>
		public const string CSNamespace = Addressing.Namespaces.DataContractNS;

		/// <summary>
		/// Field type codes of report inputs, as read from FieldTypeCodeInt; 0 means unknown.
		/// </summary>
		public static class TpcFields
		{
			/// <summary>
			/// These are plain int constants, not an enum, and the codes run from 1 to 10 without
			/// gaps. A switch over them gets no compiler check for missing codes, and unmatched
			/// values, including 0, fall to its default branch.
			/// </summary>
			public const int Integer = 1;
			public const int String = 2;
			public const int StringMemo = 3;
			public const int Boolean = 4;
			public const int Date = 5;
			public const int Double = 6;
			public const int Reference = 7;
			public const int ReferenceList = 8;
			public const int DateFilter = 9;
			public const int Time = 10;
		}
	}
}
