/*
 * Arguments for a serializer value callback. The input type, the value and the nullable TypeName
 * can be set. ReplaceValue and ReplaceSettings are read-only flags.
 */
using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	internal interface ICSJsonSerializerWriteValueCallbackArgs
	{
		Type InputType { get; set; }
		object Value { get; set; }
		bool? TypeName { get; set; }
		bool ReplaceValue { get; }
		bool ReplaceSettings { get; }
		CSJsonSerializerSettings CurrentSettings { get; set; }
	}
}
