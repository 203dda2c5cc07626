/*
 * Builds and holds the shared view-cache accessor. The static constructor registers
 * SimpleViewCache as the cache factory. ResetViewCache then builds a new accessor from the
 * registered communication service, with a non-versioned view resolver over the unauthenticated
 * client's view services placed in a view accessor that is registered on the cache accessor.
 */
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF;
using ZenreNor.PlatformServices.Client.Cache;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Views.Contracts;
using System;

namespace ZenreNor.Mobile.Core
{
	internal class ViewCaching
	{
		static ViewCaching()
		{
			DefaultViewCacheLocator.RegisterNewViewCacheFunc(() => new SimpleViewCache());
		}

		private static IHasCommunicationService CommunicationService => ServiceLocator.Default.GetService<IHasCommunicationService>();

		internal static void ResetViewCache()
		{
			// Replaces the shared accessor wholesale; until this runs, ViewCacheAccessor returns
			// null.
			_viewCacheAccessor = CreateViewCacheAccessor(CommunicationService);
		}

		static DefaultViewCacheAccessor _viewCacheAccessor;

		internal static DefaultViewCacheAccessor CreateViewCacheAccessor(IHasCommunicationService communicationService)
		{
			var viewAccessor = new ViewAccessor();

			// The check runs before the client action helper is read from the service, so an
			// uninitialized service fails with this message.
			if (!communicationService.IsInitialized)
			{
				throw new InvalidOperationException($"{nameof(CommunicationService)} needs to be initialized when using {nameof(ResetViewCache)}!");
			}

			IViewCacheResolver viewResolver;

			ClientActionHelper clientActionHelper = ((IInternalHasCommunicationService)communicationService).UnauthenticatedClientActionHelper;

			viewResolver = new NonVersionedViewResolver(
				viewAccessor,
				clientActionHelper.Service<PlatformServices.Views.Contracts.IViewService>(),
				clientActionHelper.Service<IViewServiceAsync>(),
				ApplicationInfo.DefaultViewMode);

			viewAccessor.RegisterResolver(viewResolver);

			var cacheAccessor = new DefaultViewCacheAccessor(ApplicationInfo.ApplicationId);
			cacheAccessor.RegisterAccessor<IViewAccessor>(viewAccessor);

			return cacheAccessor;
		}

		public static DefaultViewCacheAccessor ViewCacheAccessor => _viewCacheAccessor;
	}
}
