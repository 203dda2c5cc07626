/*
 * Gets a correlation id from the settings' delegate, hands it to ClientCorrelationInspector and
 * caches it, so CurrentCorrelationId returns the last value without calling the delegate again.
 */
using System;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
	public sealed class ClientCorrelationProvider
	{
		private readonly ClientActionHelperSettings _settings;
		private Guid _lastCorrelationId;

		public ClientCorrelationProvider(ClientActionHelperSettings settings)
		{
			_settings = settings;
		}

		public Guid CurrentCorrelationId
		{
			get
			{
				return _lastCorrelationId;
			}
		}

		internal void Clear()
		{
			ClientCorrelationInspector.Clear();
			_lastCorrelationId = Guid.Empty;
		}

		public Guid GetCorrelationId()
		{
			// With no settings or no delegate, both the cache and the inspector are reset, so
			// callers get Guid.Empty.
			if (_settings == null || _settings.ClientCorrelationProvider == null)
			{
				_lastCorrelationId = Guid.Empty;
				ClientCorrelationInspector.Clear();
			}
			else
			{
				var correlationId = _settings.ClientCorrelationProvider();
				ClientCorrelationInspector.Set(correlationId);
				_lastCorrelationId = correlationId;
			}
			return _lastCorrelationId;
		}
	}
}
