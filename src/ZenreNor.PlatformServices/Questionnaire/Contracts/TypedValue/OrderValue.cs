/*
 * Typed answer value holding two lists of simple order items, both started empty by the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
	public sealed class OrderValue : TypedValueBase
	{
		[DataMember]
		public List<SimpleOrderItem> SelectedSimpleOrderItems { get; set; }

		[DataMember]
		public List<SimpleOrderItem> DefaultSimpleOrderItems { get; set; }

		public OrderValue()
		{
			SelectedSimpleOrderItems = new List<SimpleOrderItem>();
			DefaultSimpleOrderItems = new List<SimpleOrderItem>();
		}

		public override bool Equals(object obj)
		{
			var other = obj as OrderValue;
			if (other == null) { return false; }

			// Equality requires the very same selected-items list instance, not equal contents,
			// plus an equal remark; the default items list is not compared.
			if (!ReferenceEquals(SelectedSimpleOrderItems, other.SelectedSimpleOrderItems)) { return false; }

			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			// Uses the list's own hash, which matches the instance check in Equals.
			return SelectedSimpleOrderItems == null ? 0 : SelectedSimpleOrderItems.GetHashCode();
		}
	}
}
