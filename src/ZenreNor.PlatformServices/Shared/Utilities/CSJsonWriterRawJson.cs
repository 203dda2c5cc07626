using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Object for the json output when the value is already a json string
	/// </summary>
	public sealed class CSJsonWriterRawJson
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="json">The raw json to output.</param>
		public CSJsonWriterRawJson(string json)
		{
			// The text is stored unchecked and is written without escaping, so it must already be
			// valid JSON.
			Json = json;
		}

		/// <summary>
		/// The raw json to output.
		/// </summary>
		public string Json { get; private set; }
	}
}
