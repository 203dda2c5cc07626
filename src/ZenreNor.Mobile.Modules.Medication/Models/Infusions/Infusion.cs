/*
 * Models an infusion: its administer and prepared action lists, the current action, and timing and
 * state flags. It derives from ObjectModel directly, so it has no post status or derived read-only
 * state.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Medication.Models.Infusions
{
	public class Infusion : ObjectModel
	{

		public Infusion(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Both action lists are wrapped in AdministerAction models, so prepared actions share the
		/// administer-action type and its properties.
		/// </summary>
		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			switch (name)
			{
				case ExchangeObjectNames.AdministerActions:
					return new CollectionObjectModelField<AdministerAction>(name, field, obj => new AdministerAction(obj), this);
				case ExchangeObjectNames.PreparedActions:
					return new CollectionObjectModelField<AdministerAction>(name, field, obj => new AdministerAction(obj), this);
				default:
					return base.CreateField(name, field);
			}
		}

		public IEnumerable<AdministerAction> AdministerActions => this[ExchangeObjectNames.AdministerActions].ValueAs<IEnumerable<AdministerAction>>();

		public IEnumerable<AdministerAction> PreparedActions => this[ExchangeObjectNames.PreparedActions].ValueAs<IEnumerable<AdministerAction>>();

		public ObjectModel CurrentAction => this[ExchangeObjectNames.CurrentAction].ValueAs<ObjectModel>();

		public bool IsContinuous => base[ExchangeObjectNames.IsContinuous].ValueAs<bool>();

		public DateTime StartDateTime => base[ExchangeObjectNames.StartDateTime].ValueAs<DateTime>();

		public DateTime StopDateTime => base[ExchangeObjectNames.StopDateTime].ValueAs<DateTime>();

		public bool IsStarted => base[ExchangeObjectNames.IsStarted].ValueAs<bool>();
	}
}
