using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Client.Cache
{
	/// <summary>
	/// Item that stands in for a missing value: for the listed types it returns the type's default
	/// value, which is null for reference types.
	/// </summary>
	public sealed class NullViewCacheItem : IViewCacheItem
	{
		private List<Type> _supportedTypes;

		/// <summary>
		/// Initializes a new instance of the <see cref="NullViewCacheItem" /> class.
		/// </summary>
		/// <param name="supportedTypes"></param>
		public NullViewCacheItem(List<Type> supportedTypes)
		{
			// The list is stored, not copied, so later changes by the caller change which types
			// are supported.
			_supportedTypes = supportedTypes;
		}

		/// <inheritdoc />
		public T GetValue<T>()
		{
			Type type = typeof(T);
			if (_supportedTypes.Contains(type))
			{
				return default(T);
			}
			else
			{
				// Type was not supported by this cache.
				throw new NotSupportedException(CommonUtility.GetTypeName(type));
			}
		}
		public ValueTask<T> GetValueAsync<T>()
		{
			Type type = typeof(T);
			// The exception is thrown synchronously, not as a faulted ValueTask.
			if (_supportedTypes.Contains(type))
			{
				return new ValueTask<T>(default(T));
			}
			else
			{
				// Type was not supported by this cache.
				throw new NotSupportedException(CommonUtility.GetTypeName(type));
			}
		}
	}
}
