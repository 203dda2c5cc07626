/*
 * Wraps an exchange object of class SEH_SEHMEDBE and exposes the linked physician's id as text and
 * the physician object itself.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Models
{
	[Model("SEH_SEHMEDBE")]
	public class FellowPractitioner : ObjectModel, IFellowPractitioner
	{
		public FellowPractitioner(ExchangeObject dataSource) : base(dataSource) { }

		public string PhysicianId
		{
			// No null check here, unlike Physician, so a null field or value makes this getter
			// throw.
			get { return this["BehandelaarsID"].Value.ToString(); }
		}

		public IPhysician Physician
		{
			get { return this["Behandelaar"]?.Value as IPhysician; }
		}
	}
}
