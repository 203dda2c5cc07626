using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// Maps a repository interface type to one lazily created instance; a type can be registered
    /// only once.
    /// </summary>
    internal sealed class RepositoryService : IRepositoryService
    {
        // Dictionary with all Repositories which are available to the app
        // The Key is the Repository interface and the Value is the repository itself
        private readonly Dictionary<Type, Lazy<RepositoryItem>> _registeredRepositories = new Dictionary<Type, Lazy<RepositoryItem>>();

        #region Registration

        /// <summary>
        /// Register a repository, a repository is a collection of serviceCallers that belong to a certain concept
        /// </summary>
        /// <typeparam name="TRepository">The type of the repository</typeparam>
        /// <param name="generator">The generator that is assigned to create a new instance every time the getRepository is called</param>
        /// <exception cref="ArgumentNullException">Triggered when generator is null</exception>
        /// <exception cref="Exception">Triggered when a repository is already added with the specific type</exception>
        public void RegisterRepository<TRepository>(Func<TRepository> generator) where TRepository : class, IRepository
        {
            if (generator == null)
            {
                throw new ArgumentNullException(nameof(generator));
            }
            // Registered under typeof(TRepository), so lookups must use the same interface type,
            // not the concrete class.
            RegisterRepository(typeof(TRepository), () => generator());
        }

        /// <summary>
        /// Register a repository, a repository is a collection of serviceCallers that belong to a certain concept
        /// </summary>
        /// <param name="repositoryType">The type of the repository</param>
        /// <param name="generator">The generator that is assigned to create a new instance of the repository every time the getRepository is called</param>
        /// <exception cref="ArgumentNullException">Triggered when a certain object is null, see exception message for details</exception>
        /// <exception cref="Exception">Triggered when a repository is already added with the specific type</exception>
        public void RegisterRepository(Type repositoryType, Func<IRepository> generator)
        {
            if (repositoryType == null)
            {
                throw new ArgumentNullException(nameof(repositoryType));
            }
            if (generator == null)
            {
                throw new ArgumentNullException(nameof(generator));
            }
            lock (_registeredRepositories)
            {
                if (_registeredRepositories.ContainsKey(repositoryType))
                {
                    throw new Exception("A data repository of type " + repositoryType.Name + " has already been registered");
                }
                // The generator runs once, on the first lookup; every later GetRepository returns
                // that same instance despite the "every time" wording above.
                _registeredRepositories[repositoryType] = new Lazy<RepositoryItem>(() => new RepositoryItem(generator()));
            }
        }
        #endregion

        #region Retrieval

        public TRepository GetRepository<TRepository>() where TRepository : IRepository
        {
            return (TRepository) GetRepository(typeof(TRepository));
        }

        public IRepository GetRepository(Type repositoryType)
        {
            if (repositoryType == null)
            {
                throw new ArgumentNullException(nameof(repositoryType));
            }
            lock (_registeredRepositories)
            {
                if (!_registeredRepositories.ContainsKey(repositoryType))
                {
                    throw new Exception("No data repository of type " + repositoryType.Name + " has been registered");
                }
                var container = _registeredRepositories[repositoryType].Value;

                var repository = container.Repository;
                if (repository is Repository repo)
                {
                    // ClassId is set again on every lookup from the attribute on the concrete
                    // type, or null when the attribute is absent.
                    repo.ClassId = container.GetClassId();
                }
                return repository;
            }
        }
        #endregion

        private class RepositoryItem
        {
            private string _classId;

            public RepositoryItem(IRepository repository)
            {
                if (repository == null)
                {
                    throw new ArgumentNullException(nameof(repository));
                }
                Repository = repository;
            }

            public IRepository Repository { get; }

            public string GetClassId()
            {
                // A null or blank result is not cached, so types without the attribute repeat the
                // reflection lookup each call.
                if (string.IsNullOrWhiteSpace(_classId))
                {
                    _classId = Repository.GetType().GetCustomAttribute<ClassIdAttribute>()?.Name;
                }
                return _classId;
            }
        }
    }
}
