/*
 * Creates one activity-indicator context with the service and hands that same instance to every
 * caller.
 */
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Services
{
	internal sealed class ActivityIndicatorService : IActivityIndicatorService
	{
		public ActivityIndicatorService()
		{
			Context = new ActivityIndicatorContext();
		}

		public IActivityIndicatorContext Context { get; }
	}
}
