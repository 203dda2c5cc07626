/*
 * Data contract for one traced activity in a LogTrace batch. It holds an id and a parent id, an
 * operation name, a UTC start time, a duration, a source name, and two string-to-string
 * dictionaries for baggage and tags.
 */
namespace ZenreNor.PlatformServices.Analytics.Contracts.Performance
{
	[global::System.Runtime.Serialization.DataContract]
	public sealed class ActivityModel
	{
		[global::System.Runtime.Serialization.DataMember]
		public string Id { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public string ParentId { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public string OperationName { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public global::System.DateTime StartTimeUtc { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public global::System.TimeSpan Duration { get; set; }

		[global::System.Runtime.Serialization.DataMember]
		public string SourceName { get; set; }

		/// <summary>
		/// Baggage and Tags start as empty dictionaries when an instance is made with new. Code
		/// filling a new instance can therefore add entries without creating the dictionary first.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public global::System.Collections.Generic.Dictionary<string, string> Baggage { get; set; } = new global::System.Collections.Generic.Dictionary<string, string>();

		[global::System.Runtime.Serialization.DataMember]
		public global::System.Collections.Generic.Dictionary<string, string> Tags { get; set; } = new global::System.Collections.Generic.Dictionary<string, string>();

	}

}
