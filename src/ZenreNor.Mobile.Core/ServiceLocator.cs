using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Core
{
	/// <summary>
	/// Central point for service registration and locatation
	/// </summary>
	public sealed class ServiceLocator : IServiceProvider
	{
		/// <summary>
		/// Lazy gives one thread-safe default instance, created on first use.
		/// </summary>
		private static readonly Lazy<ServiceLocator> _default =
			new Lazy<ServiceLocator>(() => new ServiceLocator());

		/// <summary>
		/// Each Lazy runs its generator once, on first lookup, so every service is a singleton per
		/// registration.
		/// </summary>
		private readonly IDictionary<Type, Lazy<object>> _registeredServices =
			new Dictionary<Type, Lazy<object>>();

		/// <summary>
		/// Registers a service for a specific service type
		/// </summary>
		/// <typeparam name="TService">The type of the service</typeparam>
		/// <param name="serviceGenerator">The generator function for the service</param>
		/// <returns>A lifetime object. The service will be unregistered when this is disposed.</returns>
		public IDisposable RegisterService<TService>(Func<TService> serviceGenerator)
		{
			if (serviceGenerator == null)
			{
				throw new ArgumentNullException(nameof(serviceGenerator));
			}

			// Wrapped so the typed generator fits the untyped overload; the key is TService, not
			// the runtime type of the result.
			return RegisterService(typeof(TService), () => serviceGenerator());
		}

		/// <summary>
		/// Registers a service for a specific service type
		/// </summary>
		/// <param name="serviceType">The type of the service</param>
		/// <param name="serviceGenerator">The generator function for the service</param>
		/// <returns>A lifetime object. The service will be unregistered when this is disposed.</returns>
		public IDisposable RegisterService(Type serviceType, Func<object> serviceGenerator)
		{
			if (serviceType == null)
			{
				throw new ArgumentNullException(nameof(serviceType));
			}

			if (serviceGenerator == null)
			{
				throw new ArgumentNullException(nameof(serviceGenerator));
			}

			// One lock guards every read and write of the dictionary; generators also run under
			// it.
			lock (_registeredServices)
			{
				// A type can be registered only once; it must be unregistered before it is
				// registered again.
				if (_registeredServices.ContainsKey(serviceType))
				{
					throw new Exception("A service of type " + serviceType.Name + " has already been registered");
				}

				_registeredServices[serviceType] = new Lazy<object>(serviceGenerator);

				// Disposing the returned lifetime calls UnregisterService for this type.
				return new ServiceLifetime(serviceType, this);
			}
		}

		/// <summary>
		/// Gets the service for the specific type
		/// </summary>
		/// <typeparam name="TService">The requested service type</typeparam>
		/// <returns>The service</returns>
		public TService GetService<TService>()
		{
			// Throws ServiceNotFoundException when nothing is registered, unlike
			// GetOptionalService.
			return (TService)GetService(typeof(TService));
		}

		/// <summary>
		/// Gets the service for the specific type, returning NULL if the
		/// service is not available.
		/// </summary>
		/// <typeparam name="TService">The requested service type</typeparam>
		/// <returns>The service</returns>
		public TService GetOptionalService<TService>()
		{
			// Returns default, which is null for reference types, instead of throwing when the
			// type is unregistered.
			lock (_registeredServices)
			{
				if (_registeredServices.TryGetValue(typeof(TService), out var generator))
				{
					return (TService) generator.Value;
				}

				return default(TService);
			}
		}

		/// <summary>
		/// Gets the service
		/// </summary>
		/// <param name="serviceType">The type of the service</param>
		/// <returns>The service</returns>
		public object GetService(Type serviceType)
		{
			if (serviceType == null)
			{
				throw new ArgumentNullException(nameof(serviceType));
			}

			lock (_registeredServices)
			{
				if (!_registeredServices.ContainsKey(serviceType))
				{
					throw new ServiceNotFoundException(serviceType);
				}

				// The first lookup runs the generator while the lock is held.
				return _registeredServices[serviceType].Value;
			}
		}

		/// <summary>
		/// Removes a specific service from the service locator
		/// </summary>
		/// <typeparam name="TService">The service to be removed</typeparam>
		public void UnregisterService<TService>()
		{
			UnregisterService(typeof(TService));
		}

		/// <summary>
		/// Removes a specific service from the service locator
		/// </summary>
		/// <param name="serviceType">The service type to be removed</param>
		public void UnregisterService(Type serviceType)
		{
			if (serviceType == null)
			{
				throw new ArgumentNullException(nameof(serviceType));
			}

			lock (_registeredServices)
			{
				// Unregistering an absent type throws, so disposing a lifetime after a manual
				// unregister also throws.
				if (!_registeredServices.TryGetValue(serviceType, out var serviceTypeRegistration))
				{
					throw new ServiceNotFoundException(serviceType);
				}

				// Dispose IDisposable services before removing
				(serviceTypeRegistration.Value as IDisposable)?.Dispose();

				// Reading Value above builds the service if it was never created, just so it can
				// be disposed.
				_registeredServices.Remove(serviceType);
			}
		}

		/// <summary>
		/// The default Service Locator
		/// </summary>
		public static ServiceLocator Default => _default.Value;

		/// <summary>
		/// Private class that takes care of unregistering the service when disposed
		/// </summary>
		private class ServiceLifetime : IDisposable
		{
			private readonly Type _serviceType;

			private ServiceLocator _locator; // Yup not readolny but it's accessed by Unregister...() so no worries
			private bool _isDisposed;

			public ServiceLifetime(Type serviceType, ServiceLocator locator)
			{
				if (serviceType == null)
				{
					throw new ArgumentNullException(nameof(serviceType));
				}

				if (locator == null)
				{
					throw new ArgumentNullException(nameof(locator));
				}

				_serviceType = serviceType;
				_locator = locator;
			}

			public void Dispose()
			{
				// The flag makes a second Dispose a no-op, so the type is not unregistered twice.
				if (!_isDisposed)
				{
					_isDisposed = true;

					_locator.UnregisterService(_serviceType);
					// Dropping the reference lets the locator be collected even if this lifetime
					// is kept.
					_locator = null;
				}
			}
		}
	}

	/// <summary>
	/// Exception that occurs when a service was not found in the service locator
	/// </summary>
	public sealed class ServiceNotFoundException : KeyNotFoundException
	{
		/// <summary>
		/// serviceType must be non-null; its Name is read here.
		/// </summary>
		public ServiceNotFoundException(Type serviceType)
			: base("No service of type " + serviceType.Name + " has been registered")
		{
			ServiceType = serviceType;
		}

		public Type ServiceType
		{
			get;
			private set;
		}
	}
}
