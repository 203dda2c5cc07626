/*
 * Lists the token kinds an IJsonReader reports; None is 0 and the default.
 */
namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public enum CSJsonReaderTokenType
	{
		None,
		String,
		Number,
		Boolean,
		Null,
		PropertyName,
		StartObject,
		StartArray,
		EndObject,
		EndArray,
    }
}
