/*
 * Wraps an exchange object from the allergy service and reads three icon fields from it by name.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.Allergy.Publics.Models;

namespace ZenreNor.Mobile.Modules.Allergy.Models
{
    public class AllergyObject : ObjectModel, IAllergyObject
    {
        public AllergyObject(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public IObjectModelField ApprovalIcon => this["ApprovalIcon"];

        public IObjectModelField MedicationAlertIcon => this["MedicationAlertIcon"];

        /// <summary>
        /// When the flex field lookup yields null, a new image-typed field with a null value is
        /// returned, so this property itself is never null.
        /// </summary>
        public IObjectModelField AllergyAlertIcon => this["flex:AllergyAlertIcon"] ?? new DynamicObjectModelField<object>("AllergyAlertIcon", ExchangeFieldValueType.Image, null);
    }
}
