/*
 * Extends an object reference with a second reference, TransformationId, and a FallbackToVoid
 * flag, all read-only after construction. WithFallbackToVoid produces a flagged copy, and
 * GetSourceObjectId strips the transformation back to a plain reference. Equals and GetHashCode
 * add both new members to the base comparison, so two transformations match only when class, ids,
 * transformation and flag all match.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Extensions;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
	public sealed class HiXObjectReferenceTransformation : HiXObjectReference
	{
		
		/// <summary>
		/// Used by the serializer, which fills the properties from the payload.
		/// </summary>
		private HiXObjectReferenceTransformation()
			: base()
		{ }
		
		public HiXObjectReferenceTransformation(string classId, string objectId, HiXObjectReference transformationId)
			: base(classId, objectId)
		{
			// Enforced here and by IsRequired on the property, so a constructed transformation
			// always carries a target reference.
			if (transformationId == null)
			{
				throw new ArgumentNullException("transformationId");
			}
			
			this.TransformationId = transformationId;
		}
		
		public HiXObjectReferenceTransformation(string classId, string[] objectIds, HiXObjectReference transformationId)
			: base(classId, objectIds)
		{
			if (transformationId == null)
			{
				throw new ArgumentNullException("transformationId");
			}
			
			this.TransformationId = transformationId;
		}
		
		[DataMember(IsRequired = true)]
		[DisableHiXClassIdValidation]
		public HiXObjectReference TransformationId
		{
			get;
			private set;
		}

		[DataMember]
		public bool FallbackToVoid
		{
			get; 
			private set;
		}
		
		public HiXObjectReferenceTransformation WithFallbackToVoid()
		{
			// The setter is private, so a flagged variant has to be a new instance; ObjectIds
			// hands over a copy, which leaves the two id lists independent.
			return new HiXObjectReferenceTransformation(this.ClassId, this.ObjectIds, this.TransformationId)
			{
				FallbackToVoid = true
			};
		}

		public HiXObjectReference GetSourceObjectId()
		{
			// Drops TransformationId and FallbackToVoid, keeping only the class and ids.
			return new HiXObjectReference(this.ClassId, this.ObjectIds);
		}

		/// <summary>
		/// Compare all properties and values.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(Object obj)
		{
			// Only another transformation can match; a plain reference with the same ids returns
			// false here.
			HiXObjectReferenceTransformation other = obj as HiXObjectReferenceTransformation;
			
			if (other == null)
			{
				return false;
			}

			if (!base.Equals(other))
			{
				return false;
			}

			// This goes through the base operator, whose virtual Equals compares nested
			// transformations in full.
			if (this.TransformationId != other.TransformationId)
			{
				return false;
			}

			if (this.FallbackToVoid != other.FallbackToVoid)
			{
				return false;
			}

			return true;
		}

		public static bool operator ==(HiXObjectReferenceTransformation a, HiXObjectReferenceTransformation b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}
		
			if (((object)a == null) || ((object)b == null))
			{
				return false;
			}

			return a.Equals(b);
		}

		public static bool operator !=(HiXObjectReferenceTransformation a, HiXObjectReferenceTransformation b)
		{
			return !(a == b);
		}
		
		public override int GetHashCode()
		{
			int hashCode = base.GetHashCode();
			
			HiXObjectReference id = this.TransformationId;
			
			// The guard keeps a null id from throwing.
			if (id != null) {
				hashCode ^= id.GetHashCode();
			}
			
			// true hashes as 1 and false as 0, so the flag flips at most the lowest bit.
			hashCode ^= this.FallbackToVoid.GetHashCode();

			return hashCode;
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

			stringBuilder.Append(this.ClassId);
			stringBuilder.Append(": ");
			var objectIds = this.ObjectIds;
			for(int idx = 0; idx < objectIds.Length; idx++)
			{
				if (idx > 0)
				{
					stringBuilder.Append(',');
				}
				stringBuilder.Append(objectIds[idx] ?? string.Empty);
			}

			// The text reads like the base form, for example "C: 1,2", followed by the
			// transformation text and then "fallbackToVoid: true" or "false".
			stringBuilder.Append(". transformation: ");
			stringBuilder.Append(this.TransformationId.ToStringSafe());

			stringBuilder.Append(". fallbackToVoid: ");
			stringBuilder.Append(this.FallbackToVoid ? "true" : "false");

			return stringBuilder.ToString();
		}
	}
}
