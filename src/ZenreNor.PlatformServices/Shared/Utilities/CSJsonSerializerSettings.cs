using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Class containing the serialization settings.
	/// </summary>
	public sealed class CSJsonSerializerSettings
	{
		/// <summary>
		/// Determines if tuple names should be used for serialization or not.
		/// </summary>
		/// <remarks>
		/// If enabled, the names will not be serialized directly, but be written forward
		/// after the serializer has been fully initialized. This is to enable the reading of
		/// the data to use the names returned which were set post initialization.
		/// </remarks>
		public bool EnableTupleNames { get; set; } = true;

		/// <summary>
		/// Lookup table for assembly names to use without version information
		/// </summary>
		Dictionary<string, AssemblyName> _defaultAssemblyNames = new Dictionary<string, AssemblyName>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Constructs the Json serialization settings.
		/// </summary>
		public CSJsonSerializerSettings()
		{
		}

		/// <summary>
		/// Callback for writing values.
		/// </summary>
		public Action<CSJsonSerializerWriteValueCallbackArgs> WriteValueCallback { get; set; }

		/// <summary>
		/// Callback for writing types.
		/// </summary>
		/// <remarks>
		/// This callback is called for all types that needs to be serialized. If it is a custom type, or should
		/// be converted to another type in the serialized output, this callback should be used to set that.
		/// </remarks>
		public Action<CSJsonWriterWriteTypeCallbackArgs> WriteTypeCallback { get; set; }

		/// <summary>
		/// Returns the live dictionary, not a copy, so internal callers that change it also change
		/// these settings.
		/// </summary>
		internal Dictionary<string, AssemblyName> DefaultAssemblyNames
		{
			get
			{
				return _defaultAssemblyNames;
			}
		}

		/// <summary>
		/// Add an assembly name where the assembly version number can be omitted.
		/// </summary>
		/// <param name="name">The assembly name listed without its version number</param>
		public void AddDefaultAssemblyName(AssemblyName name)
		{
			// Keys compare without regard to case, so names that differ only in case count as
			// duplicates and the second one throws.
			string key = name.Name;
			if (_defaultAssemblyNames.ContainsKey(key))
			{
				throw new Exception("Duplicate key: " + key);
			}
			_defaultAssemblyNames.Add(key, name);
		}

		/// <summary>
		/// Assembly Version to use for Assemblies listed under <see cref="DefaultAssemblyNames"/>
		/// </summary>
		public CSJsonDefaultAssemblyVersion DefaultAssemblyName { get; set; }

		/// <summary>
		/// Clone the settings to a new object
		/// </summary>
		/// <returns>Copy of the current settings</returns>
		public CSJsonSerializerSettings Clone()
		{
			// Callbacks and DefaultAssemblyName are shared by reference. Only the name table is
			// copied, so adding names to the clone leaves this instance unchanged.
			CSJsonSerializerSettings result = new CSJsonSerializerSettings();
			result.DefaultAssemblyName = this.DefaultAssemblyName;
			result.EnableTupleNames = this.EnableTupleNames;
			result.WriteTypeCallback = this.WriteTypeCallback;
			result.WriteValueCallback = this.WriteValueCallback;
			foreach (KeyValuePair<string, AssemblyName> pair in this._defaultAssemblyNames)
			{
				// This Add cannot hit a duplicate, because the source keys are already unique
				// under the same case-insensitive comparer that the new instance's field uses.
				result._defaultAssemblyNames.Add(pair.Key, pair.Value);
			}
			return result;
		}
	}
}
