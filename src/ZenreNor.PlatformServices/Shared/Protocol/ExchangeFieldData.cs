/*
 * Holds per-field presentation and validation settings: a read-only flag, a required flag, a
 * tooltip, validation results and two obsolete validation members. Every setter calls
 * EnsureUnlocked first, so the values are frozen once the object is sealed. CopyToField pushes all
 * six values onto an ExchangeField, and Clone builds a new instance from the same six values.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	public sealed class ExchangeFieldData : SealableObject
	{
		private bool _readOnly;
		private string _validationMessage;
		private bool? _isValid;
		private string _tooltip;
		private bool? _isRequired;
		private ValidationResults _validationResults;

		[DataMember(EmitDefaultValue = false)]
		public bool ReadOnly
		{
			get { return _readOnly; }
			set
			{
				EnsureUnlocked(); 
				_readOnly = value;
			}
		}

		[DataMember(EmitDefaultValue = false)]
		public bool? IsRequired
		{
			get { return _isRequired; }
			set
			{
				EnsureUnlocked(); 
				_isRequired = value;
			}
		}

		[Obsolete]
		[DataMember(EmitDefaultValue = false)]
		public string ValidationMessage
		{
			get { return _validationMessage; }
			set
			{
				EnsureUnlocked(); 
				_validationMessage = value;
			}
		}

		[DataMember(EmitDefaultValue = false)]
		[Obsolete]
		public bool? IsValid
		{
			get { return _isValid; }
			set
			{
				EnsureUnlocked(); 
				_isValid = value;
			}
		}

		[DataMember(EmitDefaultValue = false)]
		public ValidationResults ValidationResults
		{
			get { return _validationResults; }
			set
			{
				EnsureUnlocked(); 
				_validationResults = value;
			}
		}

		[DataMember(EmitDefaultValue = false)]
		public string Tooltip
		{
			get { return _tooltip; }
			set
			{
				EnsureUnlocked(); 
				_tooltip = value;
			}
		}
		
		public void CopyToField(ExchangeField field)
		{
#pragma warning disable 618
			field.IsValid = IsValid;
			field.ValidationMessage = ValidationMessage;
#pragma warning restore 618
			field.ValidationResults = ValidationResults;
			field.ReadOnly = ReadOnly;
			field.Tooltip = Tooltip;
			field.IsRequired = IsRequired;
		}

		/// <summary>
		/// Fills a freshly constructed instance through its setters. The copy's lock state is
		/// therefore that of a new object, not this one's, so a sealed source still yields an
		/// editable copy.
		/// </summary>
		public ExchangeFieldData Clone()
		{
#pragma warning disable 618
			return new ExchangeFieldData
				{
					ReadOnly = ReadOnly,
					ValidationMessage = ValidationMessage,
					ValidationResults = ValidationResults,
					Tooltip = Tooltip,
					IsValid = IsValid,
					IsRequired = IsRequired
				};
#pragma warning restore 618
		}
	}
}
