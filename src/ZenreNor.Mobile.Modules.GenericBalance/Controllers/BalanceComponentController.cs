using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.GenericBalance.Models;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Views;
using ZenreNor.Mobile.Modules.GenericBalance.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.GenericBalance.Controllers {
	/// <summary>
	/// Handels balance component actions.
	/// </summary>
	[LogicClassId("BALANCE_COMPONENT")]
	public class BalanceComponentController : ActionController {


		/// <summary>
		/// Shows all the balance component items from the IEnumerable groups collection
		/// </summary>
		/// <param name="componentGroups">Collection of <see cref="BalanceItemComponentGroup"/> </param>
		/// <returns></returns>
		public ViewResult GetBalanceComponentView(IEnumerable<BalanceItemComponentGroup> componentGroups) =>
			new ViewResult<IBalanceComponentView>(() => new BalanceComponentViewModel(componentGroups));

		/// <summary>
		/// Shows all the details of a given `BalanceComponentGroup`.
		/// </summary>
		/// <param name="componentGroups"></param>
		/// <returns></returns>
		public ShowViewResult ShowObject(IEnumerable<BalanceItemComponentGroup> componentGroups) =>
			new ShowViewResult(Name + "/GetBalanceComponentView", componentGroups)
			{
				Mode = ShowViewMode.Push
			};
	}
}
