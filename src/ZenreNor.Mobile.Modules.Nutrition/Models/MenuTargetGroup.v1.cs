/*
 * Exposes a menu target group whose Locations field is built by CreateField as a collection of
 * Location models, so Locations can be read as ILocation items.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class MenuTargetGroup : ObjectModel, IMenuTargetGroup
	{
		public MenuTargetGroup(ExchangeObject dataSource) : base(dataSource)
		{
		}

		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			if (name == "Locations")
			{
				return new CollectionObjectModelField<ILocation>(name, field, obj => new Location(obj), this);
			}
			return base.CreateField(name, field);
		}

		/// <summary>
		/// The cast depends on the collection field created in CreateField using this exact name.
		/// </summary>
		public IEnumerable<ILocation> Locations => (IEnumerable<ILocation>)this["Locations"].Value;
	}
}
