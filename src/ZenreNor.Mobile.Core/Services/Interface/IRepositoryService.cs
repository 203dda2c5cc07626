/*
 * Registers Func generators for repository types and returns repositories by type; each operation
 * has a generic and a Type-based overload, and generic registration requires a class.
 */
using System;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IRepositoryService
    {
        void RegisterRepository<TRepository>(Func<TRepository> generator) where TRepository : class, IRepository;

        void RegisterRepository(Type repositoryType, Func<IRepository> realRepositoryGenerator);

        TRepository GetRepository<TRepository>() where TRepository : IRepository;

        IRepository GetRepository(Type repositoryType);
    }
}
