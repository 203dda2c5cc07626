using System;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Context handed to a parser visitor: the type found for the json object and the object the visitor built.
	/// </summary>
	public sealed class CSJsonParserContext : ICSJsonParserContext
	{
		// Type the parser expects the visitor to build
		Type _currentType;

		/// <summary>
		/// The object built by the visitor; the parser takes it as the parsed value.
		/// </summary>
		public object CurrentObject { get; set; }

		/// <summary>
		/// The type of the json object being parsed.
		/// </summary>
		public Type CurrentType
		{
			get { return _currentType; }
		}

		Type ICSJsonParserContext.CurrentType
		{
			get { return _currentType; }
			set { _currentType = value; }
		}
	}
}
