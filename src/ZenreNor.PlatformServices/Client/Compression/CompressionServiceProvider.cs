/*
 * Keeps a process-wide registry of compression services, keyed by the type they are requested as,
 * and seeds it with an LZ4 instance marked as the default. Lookups read the current dictionary
 * without locking. Registration copies the dictionary under a lock and publishes the copy after a
 * memory barrier, so readers see either the old map or the new one whole. Close swaps in a fresh
 * instance, which drops every later registration.
 */
using System;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Client.Compression.LZ4;
using ZenreNor.PlatformServices.Component.Interface.Compression;

namespace ZenreNor.PlatformServices.Client.Compression
{
	public sealed class CompressionServiceProvider
	{
		private readonly object _syncRoot = new object();
		private Dictionary<Type, RegisteredServiceInfo> _services = new Dictionary<Type, RegisteredServiceInfo>();

		private CompressionServiceProvider()
		{
			_services.Add(typeof(ILZ4Compression), new RegisteredServiceInfo(new LZ4Compression(), isDefaultService: true));
		}

		public static CompressionServiceProvider Instance => _instance;

		public T GetService<T>() where T : ICompressionService
		{
			var serviceType = typeof(T);
			// The key is the exact type argument. GetService<ILZ4Compression>() finds the seeded
			// entry, but GetService<LZ4Compression>() throws unless that concrete type was
			// registered itself.
			if (!_services.TryGetValue(serviceType, out var serviceInfo))
			{
				throw new InvalidOperationException($"No service of type '{serviceType.FullName}' is registered.");
			}
			return (T)serviceInfo.Service;
		}



		public static void RegisterCompressionService<T>(T service) where T : ICompressionService
		{
			if (service == null)
			{
				throw new ArgumentNullException(nameof(service));
			}
			lock (_instance._syncRoot)
			{
				bool removeDefaultService = false;
				// Only a default entry may be replaced. If a non-default entry already exists for
				// T, the Add below throws and the published map stays unchanged.
				if (_instance._services.TryGetValue(typeof(T), out var serviceInfo))
				{
					removeDefaultService = serviceInfo.IsDefaultService;
				}
				var services = new Dictionary<Type, RegisteredServiceInfo>(_instance._services);
				if (removeDefaultService)
				{
					services.Remove(typeof(T));
				}
				services.Add(typeof(T), new RegisteredServiceInfo(service, isDefaultService: false));
				System.Threading.Interlocked.MemoryBarrier();
				_instance._services = services;
			}
		}

		internal static void Close()
		{
			_instance = new CompressionServiceProvider();
		}

		private readonly struct RegisteredServiceInfo
		{
			public RegisteredServiceInfo(ICompressionService service, bool isDefaultService)
			{
				Service = service ?? throw new ArgumentNullException(nameof(service));
				IsDefaultService = isDefaultService;
			}

			public ICompressionService Service { get; }
			public bool IsDefaultService { get; }
		}

		private static CompressionServiceProvider _instance = new CompressionServiceProvider();
	}
}
