/*
 * Exposes a fixed patient menu whose DefaultMenu field is built as a FixedCalendarMenu, so
 * DefaultMenu returns that type directly.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class NutritionFixedPatientMenu : ObjectModel
	{
		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			if (name == "DefaultMenu")
			{
				return new ObjectObjectModelField<FixedCalendarMenu>(name, field, obj => new FixedCalendarMenu(obj), this);
			}
			return base.CreateField(name, field);
		}

		public NutritionFixedPatientMenu(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// The cast relies on the field type chosen in CreateField.
		/// </summary>
		public FixedCalendarMenu DefaultMenu => (FixedCalendarMenu)this["DefaultMenu"].Value;
	}
}
