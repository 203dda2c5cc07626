/*
 * Identifies an object by a class id plus an ordered list of object ids, and lets that pair serve
 * as a value key that travels through data-contract serialization. Equality and hashing both
 * ignore case. Equals compares the ids position by position, while the hash XORs them, so equal
 * references always share a hash. The hash is cached after first use. The serialization callbacks
 * clear that cache and block caching while fields are still being filled, so a value computed
 * mid-deserialization is never kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
 
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
	[KnownType(typeof(HiXObjectReferenceTransformation))]
	public class HiXObjectReference : IClassIdInfo
	{
		/// <summary>
		/// Set only between the two serialization callbacks; GetHashCode checks it so that a hash
		/// of half-filled fields is not cached.
		/// </summary>
		[NonSerialized]
		private bool _isDeserializing;
		
		/// <summary>
		/// Null means not yet computed; both serialization callbacks reset it.
		/// </summary>
		private int? _hashCode;

		/// <summary>
		/// Parameterless for the serializer and subclasses; ObjectIds stays empty through the lazy
		/// getter.
		/// </summary>
		protected HiXObjectReference()
		
		{ }
		
		/// <summary>
		/// With no object ids added, the reference is void and IsVoid returns true.
		/// </summary>
		public HiXObjectReference(string classId)
		{
			this._classId = classId;
		}
		
		public HiXObjectReference(string classId, string objectId)
		{
			this._classId = classId;
			// A null objectId is stored as is; hashing and ToString treat it as an empty string.
			ObjectIdsInternal.Add(objectId);
		}
		
		public HiXObjectReference(string classId, string[] objectIds)
		{
			this._classId = classId;
			// A null array makes AddRange throw ArgumentNullException.
			ObjectIdsInternal.AddRange(objectIds);
		}
		
		/// <summary>
		/// The named collection contract makes each id serialize as an EncodedId element.
		/// </summary>
		[Serializable]
		[CollectionDataContract(ItemName = "EncodedId", Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
		private sealed class HiXObjectReferenceIds : List<string>
		{}
		
		private string _classId;
		
		private HiXObjectReferenceIds _objectIds;
		
		[DataMember]
		public string ClassId {
			get {
				return _classId;
			}
			private set {
				_classId = value;
			}
		}

		[DataMember(Name = "ObjectIds")]
		private HiXObjectReferenceIds ObjectIdsInternal
		{
			get
			{
				// Data-contract deserialization skips constructors, so the field can still be null
				// when the payload has no ObjectIds; creating the list here spares every reader a
				// null check.
				if (this._objectIds == null)
				{
					this._objectIds = new HiXObjectReferenceIds();
				}
				
				return this._objectIds;
			}
			set
			{
				this._objectIds = value;
			}
		}
		
		public string[] ObjectIds
		{
			get {
				// Returns a copy, so callers cannot change the ids behind the cached hash.
				return ObjectIdsInternal.ToArray();
			}
		}
		
		/// <summary>
		/// A shared instance with one empty id, so IsVoid is false for it.
		/// </summary>
		private static HiXObjectReference _invalid = new HiXObjectReference("INVALID_INVALID", string.Empty);
		
		public static HiXObjectReference Invalid
		{
			get { return HiXObjectReference._invalid; }
		}
		
		public bool IsVoid {
			get {
				return ObjectIdsInternal.Count == 0;
			}
		}

		/// <summary>
		/// Compares only the ClassIds and ObjectIds.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(Object obj) {
			HiXObjectReference other = obj as HiXObjectReference;
			
			if (other == null)
			{
				return false;
			}
			
			if (!String.Equals(this.ClassId, other.ClassId, StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			
			// Differing counts fail fast; after that the loop keeps order, so ids "a","b" do not
			// equal "b","a".
			if (this.ObjectIdsInternal.Count != other.ObjectIdsInternal.Count)
			{
				return false;
			}
			
			int i = 0;
			int count = this.ObjectIdsInternal.Count;
			while (i < count)
			{
				if (!String.Equals(this.ObjectIdsInternal[i], other.ObjectIdsInternal[i], StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}

				i++;
			}
			
			return true;
		}

		public static bool operator ==(HiXObjectReference a, HiXObjectReference b) {
			// This also covers two nulls; the object casts below keep the null checks from calling
			// this operator again.
			if (ReferenceEquals(a, b)) {
				return true;
			}
			
			if (((object)a == null) || ((object)b == null)) {
				return false;
			}
			
			return a.Equals(b);
		}

		public static bool operator !=(HiXObjectReference a, HiXObjectReference b) {
			return !(a == b);
		}
		
		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			this._isDeserializing = true;
			this._hashCode = null;
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			this._isDeserializing = false;
			this._hashCode = null;
		}
		

		/// <summary>
		/// Gets the hash code which only uses the ClassId and ObjectIds.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode() {
			int? hashCode = this._hashCode;
			
			if (!hashCode.HasValue)
			{
				// Example: class "C" with ids "1","2" hashes as h("c") ^ h("1") ^ h("2") under the
				// ignore-case comparer, so the order of the ids does not change the result.
				hashCode = StringComparer.OrdinalIgnoreCase.GetHashCode(this.ClassId ?? string.Empty);
				
				foreach (string objectId in this.ObjectIdsInternal)
				{
					hashCode ^= StringComparer.OrdinalIgnoreCase.GetHashCode(objectId ?? string.Empty);
				}
				
				hashCode = hashCode.Value;
				
				if (!this._isDeserializing)
				{
					this._hashCode = hashCode;
				}
			}
			
			return hashCode.Value;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			
			bool isFirst = true;
			stringBuilder.Append(this.ClassId);
			stringBuilder.Append(": ");
			
			int i = 0;
			int count = this.ObjectIdsInternal.Count;
			while (i < count)
			{
				// A comma goes before every id except the first, giving "C: 1,,3" for ids "1",
				// null, "3".
				if (isFirst)
				{
					isFirst = false;
				}
				else
				{
					stringBuilder.Append(',');
				}
				
				stringBuilder.Append(this.ObjectIdsInternal[i] ?? string.Empty);

				i++;
			}
			
			return stringBuilder.ToString();
		}
	}
}
