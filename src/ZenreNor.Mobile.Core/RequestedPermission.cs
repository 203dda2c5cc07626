/*
 * Persistable record of how often a permission was requested, keyed by the permission name and
 * serialized through its data-contract members.
 */
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core
{
	[DataContract]
	internal class RequestedPermission : ISupportsPersistency
	{
		public RequestedPermission()
		{
		}

		public RequestedPermission(string permission, int requestCount)
		{
			Permission = permission;
			RequestCount = requestCount;
		}

		public object Data => this;
		public string ObjectId => Permission;

		[DataMember]
		public string Permission { get; set; }

		[DataMember]
		public int RequestCount { get; set; }
	}
}
