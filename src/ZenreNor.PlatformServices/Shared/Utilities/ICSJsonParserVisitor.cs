/*
 * Initialize takes parser settings. ParseObject and ParseObjectAsync each take a reader and a
 * context and return a bool, one directly and one through a ValueTask.
 */
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	internal interface ICSJsonParserVisitor
	{
		void Initialize(CSJsonParserSettings parserSettings);
		bool ParseObject(IJsonReader reader, CSJsonParserContext context);
		ValueTask<bool> ParseObjectAsync(IJsonReader reader, CSJsonParserContext context);
	}
}
