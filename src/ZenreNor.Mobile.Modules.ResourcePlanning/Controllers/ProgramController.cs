/*
 * Offers two program overviews that share a title and image and are told apart by OverviewType:
 * ProgramsView lists program resource maps, and OldProgramsView lists programs. Each has a Show
 * action that returns a URI to it.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Views;
using ZenreNor.Mobile.Modules.ResourcePlanning.ViewModels;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Controllers
{
	[LogicClassId("RP_PROGRAM")]
	public class ProgramController : ActionController
	{
		[ActionText("ResourcePlanning/ProgramsView_Title")]
		[ActionImage("{67FDE9C8-0240-41E5-8735-6F35058AEAE5}")]
		[OverviewType(OverviewType.Program)]
		public ViewResult ProgramsView()
		{
			return new ViewResult<IProgramsView>(() => new ProgramResourceMapCollectionViewModel());
		}

		public ShowViewResult ShowProgramsView()
		{
			// The route is a hand-written string, so it must change if the action method is
			// renamed.
			return new ShowViewResult($"{Name}/ProgramsView");
		}

		[ActionText("ResourcePlanning/ProgramsView_Title")]
		[ActionImage("{67FDE9C8-0240-41E5-8735-6F35058AEAE5}")]
		[OverviewType(OverviewType.ProgramOld)]
		public ViewResult OldProgramsView()
		{
			return new ViewResult<IProgramsView>(() => new ProgramCollectionViewModel());
		}

		public ShowViewResult ShowOldProgramsView()
		{
			return new ShowViewResult($"{Name}/OldProgramsView");
		}
	}
}
