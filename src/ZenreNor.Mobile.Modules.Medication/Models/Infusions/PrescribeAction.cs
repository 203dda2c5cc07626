/*
 * Models a prescribe action: the shared infusion-action fields plus its administer actions, built
 * from a plain exchange object.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions.Base;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Medication.Models.Infusions
{
	public class PrescribeAction : InfusionActionBase
	{

		public PrescribeAction(ExchangeObject dataSource) : base(dataSource)
		{
		}


		/// <summary>
		/// Wraps the administer-action field in AdministerAction models, the same way Infusion does
		/// for its action lists.
		/// </summary>
		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			switch (name)
			{
				case ExchangeObjectNames.AdministerActions:
					return new CollectionObjectModelField<AdministerAction>(name, field, obj => new AdministerAction(obj), this);
				default:
					return base.CreateField(name, field);
			}
		}

		public IEnumerable<AdministerAction> AdministerActions => this[ExchangeObjectNames.AdministerActions].ValueAs<IEnumerable<AdministerAction>>();
	}
}
