/*
 * Exposes a menu definition whose FirstMealMoment field and MealMoments collection are built as
 * Meal models by CreateField, so the typed properties can cast their values to Meal.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class MenuDefinition : ObjectModel, IMenuDefinition
	{
		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			switch (name)
			{
				case "FirstMealMoment":
					return new ObjectObjectModelField<Meal>(name, field, obj => new Meal(obj), this);
				case "MealMoments":
					return new CollectionObjectModelField<Meal>(name, field, obj => new Meal(obj), this);
			}
			return base.CreateField(name, field);
		}

		public MenuDefinition(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// This cast relies on CreateField having built the field as a Meal collection; field names
		/// not listed there fall back to base handling.
		/// </summary>
		public IEnumerable<Meal> MealMoments => (IEnumerable<Meal>)this["MealMoments"].Value;

		public Meal FirstMealMoment => (Meal)this["FirstMealMoment"].Value;
	}
}
