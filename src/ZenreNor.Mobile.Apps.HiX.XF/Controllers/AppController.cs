/*
 * Declares the app's internal controller, a BaseAppController subclass marked DisableConfig that
 * adds no behavior.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.XF.Application.Controllers;

namespace ZenreNor.Mobile.Apps.HiX.XF.Controllers {
	[DisableConfig]
	internal class AppController : BaseAppController {
		/// <summary>
		/// Only calls the parameterless base constructor.
		/// </summary>
		public AppController() : base() {

		}
	}
}
