/*
 * Typed view over a calendar menu data object. CreateField maps three named fields to wrappers
 * that build AssortmentGroupMaximum, FixedCalendarMenu and MenuTemplate models. The properties
 * then cast those field values back to the typed models.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
    public class CalendarMenu : ObjectModel
    {
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Names not listed fall through to the base field creation. The casts in the
            // properties below expect the typed wrappers made by these cases.
            switch (name)
            {
                case "AssortmentGroupsMaximums":
                    return new CollectionObjectModelField<AssortmentGroupMaximum>(name, field, obj => new AssortmentGroupMaximum(obj), this);
                case "ActiveFixedMenus":
                    return new CollectionObjectModelField<FixedCalendarMenu>(name, field, obj => new FixedCalendarMenu(obj), this);
                case "MenuTemplate":
                    return new ObjectObjectModelField<MenuTemplate>(name, field, (obj) => new MenuTemplate(obj), this);
            }
            return base.CreateField(name, field);
        }

        public CalendarMenu(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        /// <summary>
        /// The property name differs from the field key, which is AssortmentGroupsMaximums with an
        /// extra s. The key here must match the case in CreateField.
        /// </summary>
        public IEnumerable<AssortmentGroupMaximum> AssortmentGroupMaximums
            => (IEnumerable<AssortmentGroupMaximum>)this["AssortmentGroupsMaximums"].Value;

        public IEnumerable<FixedCalendarMenu> ActiveFixedMenus
            => (IEnumerable<FixedCalendarMenu>)this["ActiveFixedMenus"].Value;

        public MenuTemplate MenuTemplate => (MenuTemplate)this["MenuTemplate"].Value;
    }
}
