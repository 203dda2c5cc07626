/*
 * Lets custom code fill a member. Given the member name, a reader and parser settings, it returns
 * a bool, in sync and async forms.
 */
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public interface IJsonCustomMemberProvider
	{
		bool ProvideMember(string memberName, IJsonReader reader, CSJsonParserSettings parserSettings);
		ValueTask<bool> ProvideMemberAsync(string memberName, IJsonReader reader, CSJsonParserSettings parserSettings);
	}
}
