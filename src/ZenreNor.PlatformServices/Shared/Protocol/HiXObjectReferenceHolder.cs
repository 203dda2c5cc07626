/*
 * Gives data-contract types an identity taken from the HiXObjectReference they carry: Equals,
 * GetHashCode and both operators defer to that reference. A holder without a reference counts as
 * equal to null.
 */
using System;
using System.Runtime.Serialization;
 
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
	public abstract class HiXObjectReferenceHolder : IHiXObjectReferenceHolder
	{
		public HiXObjectReferenceHolder(HiXObjectReference id)
		{
			HiXId = id;
		}
		
		public HiXObjectReferenceHolder()
		{ }
		
		[DataMember]
		[DisableHiXClassIdValidation]
		internal HiXObjectReference HiXId {
			get;
			private set;
		}
		
		/// <summary>
		/// The explicit implementation lets the interface expose the internally scoped id.
		/// </summary>
		HiXObjectReference IHiXObjectReferenceHolder.HiXId
		{
			get { return this.HiXId; }
		}
		
		public override bool Equals(object holder) {
			if (holder == null)
			{
				// A holder with no id is treated as equal to null.
				return this.HiXId == null;
			}
			// Any derived holder type qualifies, so two different subclasses with equal ids are
			// equal.
			if (!(holder is HiXObjectReferenceHolder))
			{
				return false;
			}
			return this.HiXId == ((HiXObjectReferenceHolder)holder).HiXId;
		}

		public override int GetHashCode()
		{
			if (this.HiXId == null)
			{
				// Zero matches the null-id case of Equals.
				return 0;
			}
			else
			{
				return this.HiXId.GetHashCode();
			}
		}
		
		public static bool operator ==(HiXObjectReferenceHolder x, HiXObjectReferenceHolder y)
		{
			if (ReferenceEquals(x, y))
			{
				return true;
			}
			// The y == null test calls this operator again, so it is also true when y holds a null
			// id; two holders without ids are therefore equal.
			if ((object)x != null && x.HiXId == null && y == null)
			{
				return true;
			}
			if ((object)y != null && y.HiXId == null && x == null)
			{
				return true;
			}
			
			return ((object)x != null) ? (x.Equals(y)) : ((object)y != null && y.Equals(x));
		}
		
		public static bool operator !=(HiXObjectReferenceHolder x, HiXObjectReferenceHolder y)
		{
			return !(x == y);
		}
	}
}
