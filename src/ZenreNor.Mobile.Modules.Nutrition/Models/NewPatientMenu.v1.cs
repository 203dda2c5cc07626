/*
 * A PatientMenu that marks itself as new once the base constructor has loaded the data.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class NewPatientMenu : PatientMenu
	{
		public NewPatientMenu(ExchangeObject dataSource) : base(dataSource)
		{
			ObjectState = ObjectModelState.New;
		}
	}
}
