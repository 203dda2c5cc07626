/*
 * Maps two note actions to views: each method returns a ViewResult with a factory lambda, so the
 * view model is built only when that lambda is invoked, using the note or reference captured here.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Views;
using ZenreNor.Mobile.Modules.Workflow.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Controllers
{
	[LogicClassId("ORDERCOM_NOTITIE")]
	public class NoteController : WorkflowBaseActionController
	{
		public ViewResult GetOrderNoteLegacyView(IOrderNote orderNote)
		{
			return new ViewResult<IOrderNoteView>(() => new OrderNoteViewModel(orderNote));
		}

		public ViewResult GetNoteView(HiXObjectReference noteId)
		{
			return new ViewResult<IWorkflowNoteView>(() => new WorkflowNoteViewModel(noteId));
		}
	}
}
