using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Support;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Repositories;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Services;
using DefaultDataProviders = ZenreNor.Mobile.Modules.NodeTree.Repositories.DefaultDataProviders;

namespace ZenreNor.Mobile.Modules.NodeTree.Repositories
{
	public class NodeTreeRepository : BaseRepository, INodeTreeRepository
	{
		/// <summary>
		/// Both arguments are checked before any service is created, so a null context or an empty
		/// object type fails fast with ArgumentException rather than inside the service.
		/// </summary>
		public Task<INodeContentObject> RetrieveNodeContentObjectAsync(IObjectModel currentContext, string objectType)
		{
			if (currentContext == null)
			{
				throw new ArgumentException($"Parameter {nameof(currentContext)} is null");
			}

			if (string.IsNullOrEmpty(objectType))
			{
				throw new ArgumentException($"Parameter {nameof(objectType)} is null or empty");
			}

			// A new service instance is created on every call; nothing is cached on the
			// repository.
			INodeTreeService nodeTreeService = ServiceProvider.Instance.ServiceFactory.CreateService<INodeTreeService>();
			return nodeTreeService.RetrieveNodeContentObjectAsync(currentContext, objectType);
		}

		/// <summary>
		/// Only the service caller is required; a null getObjectTypeFunc is passed on unchanged to
		/// the default provider.
		/// </summary>
		public Task<DataProvider> RetrieveNodeAdditionDataProviderAsync(IServiceCaller<IEnumerable<IObjectModel>> availableNodesServiceCaller, Func<IObjectModel, string> getObjectTypeFunc = null)
		{
			if (availableNodesServiceCaller == null)
			{
				throw new ArgumentException($"Parameter {nameof(availableNodesServiceCaller)} is null or empty");
			}

			return Task.FromResult(DefaultDataProviders.GetNodeAdditionDataProvider(availableNodesServiceCaller, getObjectTypeFunc));
		}
	}
}
