/*
 * Controller for plan object actions. PlanObjectForProgramRoutingProvider calls
 * ShowPlanObjectsForProgramView, which builds a URI to PlanObjectsForProgramView and forwards the
 * program. That action creates the view model for it inside a factory delegate.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Views;
using ZenreNor.Mobile.Modules.ResourcePlanning.ViewModels;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Controllers
{
	[LogicClassId("RP_PLANOBJECT")]
	public class PlanObjectController : ActionController
	{
		public ViewResult PlanObjectsForProgramView(IProgram program)
		{
			return new ViewResult<IPlanObjectsForProgramView>(() => new PlanObjectsForProgramViewModel(program));
		}

		public ShowViewResult ShowPlanObjectsForProgramView(IProgram program)
		{
			return new ShowViewResult(CreateUri(nameof(PlanObjectsForProgramView)), program);
		}
	}
}
