namespace ZenreNor.PlatformServices.Client.Cache
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using ZenreNor.PlatformServices.Shared.Utilities;

	/// <summary>
	/// Base class for all caches.
	/// </summary>
	public abstract class ViewCacheAccessorBase
	{
		/// <summary>
		/// Cache the instance of an accessor.
		/// </summary>
		/// <typeparam name="T">acessor type.</typeparam>
		/// <param name="accessor">acessor</param>
		public void RegisterAccessor<T>(T accessor)
			where T : IViewCacheAccsessor
		{
			var accessorType = typeof(T);

			if (_accessors.ContainsKey(accessorType))
				throw new InvalidOperationException("Accessor of type '" + CommonUtility.GetTypeName(accessorType) + "' is already registered.");

			// Accessors are keyed by interface type, so T must be the interface (for example
			// IViewAccessor) and not the concrete class.
			if (accessorType.GetTypeInfo().IsInterface == false)
				throw new InvalidOperationException("Accessor of type '" + CommonUtility.GetTypeName(accessorType) + "' is not an interface.");

			// The cast below depends on this check; Validate and SetMainAccessor exist only on
			// ViewCacheAccessorInstance.
			if ((accessor is ViewCacheAccessorInstance) == false)
				throw new InvalidOperationException("Accessor of type '" + CommonUtility.GetTypeName(accessorType) + "' does not derive from 'ViewCacheAccsessorInstance'.");

			var instance = (ViewCacheAccessorInstance)(object)accessor;
			// Validation and wiring run before the add, so an accessor that fails Validate is
			// never stored.
			instance.Validate();
			instance.SetMainAccessor(this, GetViewCache);

			_accessors.Add(accessorType, accessor);
		}

		/// <summary>
		/// Retrieve an instance of a registered accessor.
		/// </summary>
		/// <typeparam name="T">accessor interface type to look up.</typeparam>
		/// <returns>accessor</returns>
		public T GetAccessor<T>()
			where T : IViewCacheAccsessor
		{
			var accessorType = typeof(T);

			// Lookups by a concrete class would never match, because only interface types are
			// stored as keys.
			if (accessorType.GetTypeInfo().IsInterface == false)
				throw new InvalidOperationException("Accessor of type '" + CommonUtility.GetTypeName(accessorType) + "' is not an interface.");

			IViewCacheAccsessor accessor;
			if (_accessors.TryGetValue(accessorType, out accessor) == false)
				throw new InvalidOperationException("Accessor of type '" + CommonUtility.GetTypeName(accessorType) + "' is not registered.");

			return (T)(object)accessor;
		}

		/// <summary>
		/// Retrieve an instance of a registered accessor.
		/// </summary>
		/// <typeparam name="T">accessor interface type to look up.</typeparam>
		/// <returns>accessor or null if not found.</returns>
		public T TryGetAccessor<T>()
			where T : IViewCacheAccsessor
		{
			var accessorType = typeof(T);

			if (accessorType.GetTypeInfo().IsInterface == false)
				throw new InvalidOperationException("Accessor of type '" + CommonUtility.GetTypeName(accessorType) + "' is not an interface.");

			IViewCacheAccsessor accessor;
			if (_accessors.TryGetValue(accessorType, out accessor) == false)
				return default(T);

			return (T)(object)accessor;
		}

		/// <summary>
		/// Return the view cache instance
		/// </summary>
		/// <returns>view cache instance.</returns>
		protected virtual ViewCacheBase GetViewCache()
		{
			return DefaultViewCacheLocator.GetViewCacheForApp(AppId);
		}

#region Abstract Members

		/// <summary>
		/// Gets the application identifier.
		/// </summary>
		/// <value>The application identifier.</value>
		public abstract string AppId { get; }

#endregion

		/// <summary>
		/// This dictionary has no locking, so registration is expected to finish before lookups run
		/// on other threads.
		/// </summary>
		Dictionary<Type, IViewCacheAccsessor> _accessors = new Dictionary<Type, IViewCacheAccsessor>();
	}
}
