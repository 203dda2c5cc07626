/*
 * Represents one stored field: its ExchangeFieldValue, optional ExchangeFieldData and a template
 * flag, all locked once the item is sealed. CreateField turns the item into a sealed
 * ExchangeField. Clone copies the item for an ExchangeObjectManagerCloner and clones the value
 * through that cloner.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	public sealed class ExchangeObjectDataItem : SealableObject
	{
		private bool _isTemplateData;
		private ExchangeFieldValue _value;
		private ExchangeFieldData _fieldData;

		[DataMember]
		public bool IsTemplateData
		{
			get { return _isTemplateData; }
			set
			{
				EnsureUnlocked();
				_isTemplateData = value;
			}
		}

		[DataMember]
		public ExchangeFieldValue Value
		{
			get { return _value; }
			set
			{
				EnsureUnlocked();
				_value = value;
			}
		}

		[DataMember(EmitDefaultValue = false)]
		public ExchangeFieldData FieldData
		{
			get { return _fieldData; }
			set
			{
				EnsureUnlocked();
				_fieldData = value;
			}
		}

		/// <summary>
		/// Without FieldData, the field gets only the value and a read-only flag; otherwise all six
		/// settings come from CopyToField. The field is sealed before it is returned.
		/// </summary>
		public ExchangeField CreateField()
		{
			var field = new ExchangeField();
			field.Value = Value;

			if (FieldData != null)
			{
				FieldData.CopyToField(field);
			}
			else
			{
				// If field data is missing, assume read-only behavior
				field.ReadOnly = true;
			}

			field.Seal();
			return field;
		}

		protected override void SealInternal()
		{
			// Value may never have been set, in which case there is nothing to seal.
			if (_value != null)
				_value.Seal();

			if (_fieldData != null)
				_fieldData.Seal();

			base.SealInternal();
		}

		/// <summary>
		/// IsTemplateData is copied directly. A null value or null field data stays null in the
		/// clone.
		/// </summary>
		public ExchangeObjectDataItem Clone(ExchangeObjectManagerCloner cloner)
		{
			var item = new ExchangeObjectDataItem();
			item.IsTemplateData = _isTemplateData;

			if (_fieldData != null)
				item.FieldData = FieldData.Clone();

			if (_value != null)
				item.Value = Value.Clone(cloner);

			return item;
		}
	}
}
