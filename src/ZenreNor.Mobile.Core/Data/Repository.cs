using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Data
{
	public abstract class Repository : IRepository
	{
		/// <summary>
		/// Created on first access and then reused for the repository's lifetime.
		/// </summary>
		private ServiceCallerFactory _factory;

		protected internal IServiceCallerFactory Factory
		{
			get
			{
				if (_factory != null)
				{
					return _factory;
				}

				// In multi-environment mode the factory targets the default server context
				// explicitly.
				if (ApplicationInfo.MultiEnvironmentMode)
				{
					_factory = new ServiceCallerFactory(ServerContext.DefaultContext);
				}
				else
				{
					_factory = new ServiceCallerFactory();
				}

				// ClassId is applied only when the factory is created. Setting ClassId after first
				// access does not change the cached factory.
				if (!string.IsNullOrEmpty(ClassId))
				{
					((ISupportSetClassId) _factory).SetClassId(ClassId);
				}

				return _factory;
			}
		}

		internal string ClassId { get; set; }

		/// <summary>
		/// This service can persist information (i.e. persist some information to the filesystem).
		/// </summary>
		protected IPersistencyService PersistencyService => ServiceLocator.Default.GetService<IPersistencyService>();

		/// <summary>
		/// This service is used to check on the server's version and see if this repository supports it
		/// </summary>
		protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

		/// <summary>
		/// This service provides the string resources
		/// </summary>
		protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

		/// <summary>
		/// Provides an instance of ServiceCallerFactory to the model.
		/// </summary>
		/// <param name="context">IServerContext</param>
		/// <returns>An instance of <see cref="ServiceCallerFactory"/>.</returns>
		protected internal IServiceCallerFactory GetFactory(IServerContext context)
		{
			// Unlike Factory, this builds a new factory on every call and is not cached.
			var factory = new ServiceCallerFactory(context);
			if (!string.IsNullOrEmpty(ClassId))
			{
				((ISupportSetClassId)factory).SetClassId(ClassId);
			}
			return factory;
		}

		protected HasVersionChecker<TService> GetVersionChecker<TService>()
		{
			return new HasVersionChecker<TService>();
		}

		protected HasVersionChecker VersionChecker { get; } = new HasVersionChecker();
	}
}
