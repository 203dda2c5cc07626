/*
 * Schedule group model registered under its class id; it adds no members, so all data access goes
 * through the ObjectModel base.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Constants.Fields;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Models
{
	[Model("STAFF_SCHEDULEGROUP")]
	public class ScheduleGroup : ObjectModel, IScheduleGroup
	{
		public ScheduleGroup(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
