/*
 * Holds a single nullable IsRequired flag that can change only before sealing. Since the member
 * lacks EmitDefaultValue = false, a null value is still written out.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
	public sealed class FieldMetadata : SealableObject
	{
		private bool? _isRequired;

		[DataMember]
		public bool? IsRequired
		{
			get { return _isRequired; }
			set
			{
				EnsureUnlocked(); 
				_isRequired = value;
			}
		}
	}
}
