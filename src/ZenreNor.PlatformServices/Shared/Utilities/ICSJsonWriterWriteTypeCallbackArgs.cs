/*
 * Callback arguments that pair an input type with a settable output type name; ReplaceType is
 * read-only.
 */
using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	internal interface ICSJsonWriterWriteTypeCallbackArgs
	{
		Type InputType { get; set; }
		string OutputTypeName { get; set; }
		bool ReplaceType { get; }
	}
}
