/*
 * Holds object-level validation state: ValidationResults plus the obsolete IsValid flag and
 * message. Each setter goes through EnsureUnlocked and is locked once the object is sealed.
 * SealInternal adds nothing to the base behaviour, and Clone copies the three values into a new
 * instance through its setters.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	public sealed class ExchangeObjectData : SealableObject
	{
		private bool? _isValid;
		private string _validationMessage;
		private ValidationResults _validationResults;

		[Obsolete]
		[DataMember(EmitDefaultValue = false)]
		public bool? IsValid
		{
			get { return _isValid; }
			set
			{
				EnsureUnlocked(); 
				_isValid = value;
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
		public ValidationResults ValidationResults
		{
			get { return _validationResults; }
			set
			{
				EnsureUnlocked(); 
				_validationResults = value;
			}
		}

		protected override void SealInternal()
		{
			base.SealInternal();
		}

		public ExchangeObjectData Clone()
		{
#pragma warning disable 618
			return new ExchangeObjectData
				{
					IsValid = IsValid,
					ValidationMessage = ValidationMessage,
					ValidationResults = ValidationResults
				};
#pragma warning restore 618
		}
	}
}
