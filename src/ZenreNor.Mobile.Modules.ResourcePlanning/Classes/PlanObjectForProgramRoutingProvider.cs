/*
 * Routes from a program overview. A program resource map opens the plan objects of its program, a
 * plan object goes to an inner PlanObjectRoutingProvider, and anything else uses default
 * navigation. The inner provider is built with the same default delegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Controllers;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Classes
{
	internal class PlanObjectForProgramRoutingProvider : RoutingProvider
	{
		private readonly IRoutingProvider _planObjectRoutingProvider;

		public PlanObjectForProgramRoutingProvider(Func<IObjectModel, Task> defaultNavigation) : base(defaultNavigation)
		{
			_planObjectRoutingProvider = new PlanObjectRoutingProvider(defaultNavigation);
		}

		public override Task Navigate(IObjectModel objectModel)
		{
			if (objectModel is IProgramResourceMap prm)
			{
				// The controller action receives the map's Program, not the map itself.
				return ActionLink.ExecuteAsync(ActionUri.Create<PlanObjectController>(nameof(PlanObjectController.ShowPlanObjectsForProgramView)), prm.Program);
			}

			if (objectModel is IPlanObject planObject)
			{
				return _planObjectRoutingProvider.Navigate(planObject);
			}

			return base.Navigate(objectModel);
		}
	}
}
