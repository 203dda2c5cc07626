/*
 * Base for routing providers: it stores the default navigation delegate, and the virtual Navigate
 * invokes it as the fallback that subclasses reach through base.Navigate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Classes
{
	public abstract class RoutingProvider : IRoutingProvider
	{
		private readonly Func<IObjectModel, Task> _defaultNavigation;

		public RoutingProvider(Func<IObjectModel, Task> defaultNavigation)
		{
			_defaultNavigation = defaultNavigation;
		}

		public virtual Task Navigate(IObjectModel objectModel)
		{
			return _defaultNavigation(objectModel);
		}
	}
}
