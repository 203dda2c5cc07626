/*
 * Maps a member name to the Type to use for it.
 */
using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public interface IJsonCustomMemberTypeProvider
	{
		Type ProvideMemberType(string member);
	}
}
