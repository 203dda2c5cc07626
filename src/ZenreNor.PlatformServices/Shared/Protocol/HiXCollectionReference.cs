/*
 * A sealable collection of object references tagged with one class id. It can start empty with an
 * empty class id, or be built from an ExchangeCollection by copying each element's ObjectId and
 * the collection's ClassId.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DebuggerDisplay("HiXCollectionReference: {ClassId} Count = {Count}")]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	public sealed class HiXCollectionReference : SealableCollection<HiXObjectReference>, IClassIdInfo
	{
		private string _classId;

		public HiXCollectionReference()
		{
			this.ClassId = string.Empty;
		}

		public HiXCollectionReference(string classId)
		{
			// A null class id becomes an empty string, matching the parameterless constructor.
			_classId = classId ?? string.Empty;
		}

		/// <summary>
		/// ClassId is copied unchanged here, without the null-to-empty mapping that the string
		/// constructor applies.
		/// </summary>
		public HiXCollectionReference(ExchangeCollection coll)
		{
			foreach (var obj in coll)
			    Add(obj.ObjectId);

			this.ClassId = coll.ClassId;
		}

		[DataMember]
		public string ClassId
		{
			get { return _classId; }
			// With a private setter, the class id can be set only by the constructors or by
			// deserialization.
			private set { _classId = value; }
		}
	}
}
