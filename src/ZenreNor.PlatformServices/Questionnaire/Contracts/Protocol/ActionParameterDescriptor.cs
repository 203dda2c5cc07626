/*
 * Serializable contract for one named action parameter, carrying its value either as an object
 * reference or as a string; both value members are left out of the serialized output when null.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;
namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
	[Serializable]
	[DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
	public sealed class ActionParameterDescriptor
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember(EmitDefaultValue = false)]
		[DisableHiXClassIdValidation]
		public HiXObjectReference ObjectValue { get; set; }

		[DataMember(EmitDefaultValue = false)]
		public string StringValue { get; set; }
	}
}
