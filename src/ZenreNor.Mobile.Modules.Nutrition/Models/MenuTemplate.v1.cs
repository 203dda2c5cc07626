/*
 * Exposes a menu template whose MenuDefinition field is built as a MenuDefinition model, giving
 * typed access to its FirstMealMoment and MealMoments.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class MenuTemplateV1 : ObjectModel, IMenuTemplate
	{
		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			if (name == "MenuDefinition")
			{
				return new ObjectObjectModelField<MenuDefinition>(name, field, obj => new MenuDefinition(obj), this);
			}
			// Fields other than MenuDefinition use the base field creation.
			return base.CreateField(name, field);
		}

		public MenuTemplateV1(ExchangeObject dataSource) : base(dataSource)
		{
		}

		public MenuDefinition MenuDefinition => (MenuDefinition)this["MenuDefinition"].Value;
	}
}
