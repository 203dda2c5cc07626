/*
 * Singleton that lists which property types may be exported to or imported from the mobile
 * context. Exports allow exchange types and IObjectModel as well, while imports allow only the two
 * HiX reference types.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Provides an implementation for the <see cref="IContextHelperService"/> specifically for the mobile context.
	/// </summary>
	internal sealed class MobileContextHelperService : IContextHelperService
	{
		private static readonly Type[] _validExportPropertyTypes = new[] { typeof(HiXCollectionReference), typeof(ExchangeCollection), typeof(HiXObjectReference), typeof(ExchangeObject), typeof(IObjectModel) };
		private static readonly Type[] _validImportPropertyTypes = new[] { typeof(HiXCollectionReference), typeof(HiXObjectReference) };
		/// <summary>
		/// Lazy creates the only instance on first access to Instance. The private constructor
		/// stops other code from making more.
		/// </summary>
		private static readonly Lazy<MobileContextHelperService> _instance = new Lazy<MobileContextHelperService>(() => new MobileContextHelperService());

		private MobileContextHelperService()
		{ }

		public static MobileContextHelperService Instance => _instance.Value;

		public IEnumerable<Type> GetValidExportPropertyTypes()
		{
			// The shared static array is handed out directly, so a change made through a cast
			// would affect every caller.
			return _validExportPropertyTypes;
		}

		public IEnumerable<Type> GetValidImportPropertyTypes()
		{
			return _validImportPropertyTypes;
		}
	}
}
