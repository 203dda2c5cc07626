using System;
using System.Collections.Generic;
using System.Reflection;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Class containing the settings of the CSJsonParser.
	/// </summary>
	public sealed class CSJsonParserSettings
	{
		// Assembly name without its simple name (", Version=..., Culture=..., PublicKeyToken=..."), keyed by simple name.
		readonly Dictionary<string, string> _defaultAssemblyNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Determines if tuple names are used to map json member names onto tuple items.
		/// </summary>
		public bool EnableTupleNames { get; set; } = true;

		/// <summary>
		/// Determines if the type given in a $type member must be assignable to the declared type of the member.
		/// </summary>
		public bool TypeValidation { get; set; }

		/// <summary>
		/// Visitor that may parse objects and arrays instead of the parser.
		/// </summary>
		internal ICSJsonParserVisitor Visitor { get; set; }

		/// <summary>
		/// Assembly names, by simple name, that complete a type name written without version information.
		/// </summary>
		internal Dictionary<string, string> DefaultAssemblyNames
		{
			get { return _defaultAssemblyNames; }
		}

		/// <summary>
		/// Version, culture and public key token appended to type names of any other assembly written without them.
		/// </summary>
		internal string DefaultAssemblyName { get; private set; }

		/// <summary>
		/// True once <see cref="SetDefaultAssemblyName"/> was called.
		/// </summary>
		internal bool HasDefaultAssemblyName { get; private set; }

		/// <summary>
		/// Sets the assembly whose version and public key token complete type names of assemblies not listed by name.
		/// </summary>
		/// <param name="name">The assembly name</param>
		public void SetDefaultAssemblyName(AssemblyName name)
		{
			DefaultAssemblyName = GetVersionPart(name);
			HasDefaultAssemblyName = true;
		}

		/// <summary>
		/// Add an assembly name whose type names may be written without version number.
		/// </summary>
		/// <param name="name">The assembly name</param>
		public void AddDefaultAssemblyName(AssemblyName name)
		{
			string key = name.Name;
			if (_defaultAssemblyNames.ContainsKey(key))
			{
				throw new Exception("Duplicate key: " + key);
			}
			_defaultAssemblyNames.Add(key, GetVersionPart(name));
		}

		/// <summary>
		/// Clone the settings to a new object.
		/// </summary>
		/// <returns>Copy of the current settings</returns>
		public CSJsonParserSettings Clone()
		{
			var result = new CSJsonParserSettings();
			result.EnableTupleNames = EnableTupleNames;
			result.TypeValidation = TypeValidation;
			result.Visitor = Visitor;
			result.DefaultAssemblyName = DefaultAssemblyName;
			result.HasDefaultAssemblyName = HasDefaultAssemblyName;
			foreach (KeyValuePair<string, string> pair in _defaultAssemblyNames)
			{
				result._defaultAssemblyNames.Add(pair.Key, pair.Value);
			}
			return result;
		}

		// The full name minus its leading simple name, e.g. ", Version=1.0.0.0, Culture=neutral, PublicKeyToken=null".
		static string GetVersionPart(AssemblyName name)
		{
			string fullName = name.FullName;
			int separator = fullName.IndexOf(',');
			return separator < 0 ? string.Empty : fullName.Substring(separator);
		}
	}
}
