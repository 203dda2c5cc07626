/*
 * Data contract returned by FindSession: a session's start and stop times and its reference. The
 * reference's LPT_SESSION class id tag matches the session parameter of LogTrace.
 */
namespace ZenreNor.PlatformServices.Analytics.Contracts.Performance
{
	[global::System.Runtime.Serialization.DataContract]
	public class LPTSession
	{
		[global::System.Runtime.Serialization.DataMember]
		public global::System.DateTime StartsAt { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public global::System.DateTime StopsAt { get; set; }

		[global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("LPT_SESSION")]
		[global::System.Runtime.Serialization.DataMember]
		public global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference Id { get; set; }

	}

}
