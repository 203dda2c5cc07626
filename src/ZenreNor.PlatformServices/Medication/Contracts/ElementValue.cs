/*
 * Serializable data contract carrying one field update, a class id, a field name and the PostValue
 * for it; UpdateAdministerActionDraft takes it as its value argument, and private setters leave
 * the constructor and deserialization as the only ways to fill it.
 */
namespace ZenreNor.PlatformServices.Medication.Contracts;

using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::ZenreNor.PlatformServices.Shared.Protocol;
using global::System.Runtime.Serialization;

[DataContract]
[Serializable]
public class ElementValue {

	[DataMember]
	public string ClassId { get; private set; }

	[DataMember]
	public string FieldName { get; private set; }

	[DataMember]
	public PostValue Value { get; private set; }

	private ElementValue()
	{
	}

	public ElementValue(string classId, string fieldName, PostValue value)
	{
		ClassId=classId;
		FieldName=fieldName;
		Value = value;
	}
	
}
