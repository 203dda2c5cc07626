/*
 * Carries the current object and its type during JSON parsing; both can be read and set.
 */
using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	internal interface ICSJsonParserContext
	{
		object CurrentObject { get; set; }
		Type CurrentType { get; set; }
	}
}
