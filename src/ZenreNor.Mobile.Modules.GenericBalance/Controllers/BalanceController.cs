/*
 * Provides the balance screen's actions: GetBalanceView builds the view with a fresh
 * BalanceViewModel, ShowObject requests that view by the path Name plus "/GetBalanceView", and
 * GetDefaultBalance fetches the default fluid balance through the repository's shared Instance.
 * Attributes attach the class id, the title text, the image and the service call definitions the
 * actions use.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.GenericBalance.Models;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Models;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Views;
using ZenreNor.Mobile.Modules.GenericBalance.Repositories;
using ZenreNor.Mobile.Modules.GenericBalance.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.GenericBalance.ViewModels;
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using Component = ZenreNor.Mobile.Modules.GenericBalance.Models.BalanceComponent;

namespace ZenreNor.Mobile.Modules.GenericBalance.Controllers {
	[LogicClassId("BALANCE_BALANCE")]
	public class BalanceController : ActionController {
		[ActionText("Application/FluidBalance_Title")]
		[ActionImage("{541EA0A9-CB13-4C3D-9608-9F355DF0E75B}")]
		[UsesServiceCallDefinition(typeof(GetPatientBalanceServiceCallDefinition))]
		public ViewResult GetBalanceView() =>
			new ViewResult<IBalanceView>(() => new BalanceViewModel());

		public ShowViewResult ShowObject() {
			return new ShowViewResult(Name + "/GetBalanceView");
		}

		[UsesServiceCallDefinition(typeof(GetPatientDefaultFluidBalanceServiceCallDefinition))]
		public async Task<ActionResult<IBalance>> GetDefaultBalance() {
			// Awaits the service call first, then hands its Result to the ActionResult as the
			// balance.
			return new ActionResult<IBalance>((
					await BalanceRepository
						.Instance
						.GetPatientDefaultFluidBalanceServiceCaller()
						.ExecuteAsync()
				).Result
			);
		}
	}
}
