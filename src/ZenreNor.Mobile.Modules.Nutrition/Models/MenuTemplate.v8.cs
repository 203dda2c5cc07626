/*
 * Exposes a menu template that lists per-assortment-group maximums, building the
 * "AssortmentGroupsMaximums" field as a collection of AssortmentGroupMaximum models.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class MenuTemplate : ObjectModel
	{
		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			if (name == "AssortmentGroupsMaximums")
			{
				return new CollectionObjectModelField<AssortmentGroupMaximum>(name, field, obj => new AssortmentGroupMaximum(obj), this);
			}
			return base.CreateField(name, field);
		}

		public MenuTemplate(ExchangeObject dataSource) : base(dataSource)
		{

		}

		/// <summary>
		/// The property is named AssortmentGroupMaximums but reads the field
		/// "AssortmentGroupsMaximums", which must match the name checked in CreateField.
		/// </summary>
		public IEnumerable<AssortmentGroupMaximum> AssortmentGroupMaximums => (IEnumerable<AssortmentGroupMaximum>)this["AssortmentGroupsMaximums"].Value;
	}
}
