/*
 * Maps app ids to view cache instances and creates each one on first request through the factory
 * registered with RegisterNewViewCacheFunc. DefaultViewCacheAccessor only reports the app id it
 * was built with. Reads use the current dictionary without a lock. A miss copies the dictionary
 * under the lock, adds the new cache and publishes the copy whole.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Client.Cache
{
	public class DefaultViewCacheAccessor : ViewCacheAccessorBase
	{
		private readonly string _appId;

		public DefaultViewCacheAccessor(string appId)
		{
			_appId = appId;
		}

		public override string AppId
		{
			get
			{
				return _appId;
			}
		}
	}

	public static class DefaultViewCacheLocator
	{
		internal static string[] GetViewCacheKeys()
		{
			return _cache.Keys.ToArray();
		}

		public static ViewCacheBase GetViewCacheForApp(string appId)
		{
			if (_cache.TryGetValue(appId, out ViewCacheBase instance))
			{
				return instance;
			}
			lock (_syncRoot)
			{
				// This check is repeated under the lock so that two callers missing the same id
				// share one instance. Lookup is ordinal, so ids that differ only in case get
				// separate caches.
				if (_cache.TryGetValue(appId, out instance))
				{
					return instance;
				}
				if (_newViewCacheFunc == null)
				{
					throw new InvalidOperationException("NewViewCacheFunc is not registered.");
				}
				var cache = new Dictionary<string, ViewCacheBase>(StringComparer.Ordinal);
				foreach (var keyValuePair in _cache)
				{
					cache.Add(keyValuePair.Key, keyValuePair.Value);
				}
				instance = _newViewCacheFunc();
				cache.Add(appId, instance);
				CommonUtility.MemoryBarrier();
				_cache = cache;
				return instance;
			}
		}

		public static void RegisterNewViewCacheFunc(Func<ViewCacheBase> newViewCacheFunc)
		{
			_newViewCacheFunc = newViewCacheFunc;
		}

		private static readonly object _syncRoot = new object();
		private static Dictionary<string, ViewCacheBase> _cache = new Dictionary<string, ViewCacheBase>(StringComparer.Ordinal);
		private static Func<ViewCacheBase> _newViewCacheFunc = null;
	}
}
