/*
 * Wraps a dosage-on-time record. It builds its own object reference from class
 * "MEDICAT_DOSISOPTIJD" and the UniqueIdentifier field split on commas, so "12,3" gives the parts
 * "12" and "3". HasInfusion follows MedicatieOpdracht, then Schema, then InfusionId, using
 * null-conditional steps, so a missing link gives false instead of throwing. The InfusionAction
 * field is wrapped as a concrete action subtype that AdministrationItem.AdministerAction later
 * type-tests and casts.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions.Base;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>Represents a DosageOnTime from PlatformServices</summary>
    public class DosageOnTimeModel : ObjectModel, IDosageOnTimeModel
    {
        #region Overrides of ObjectModel
        
        /// <inheritdoc />
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Only InfusionAction is given a typed wrapper, and the remaining fields use the base
            // mapping.
            switch (name)
            {
                case "InfusionAction":
                    // The factory runs for each wrapped exchange object and picks the subtype from
                    // its ClassId. The mapping is identical to the one in
                    // AdministrationItem.CreateField.
                    return new ObjectObjectModelField<InfusionActionBase>(name, field, obj =>
                    {
                        // Only the class id "MEDICAT_INFADMACT" yields an AdministerAction, which
                        // AdministrationItem.AdministerAction returns directly when its type test
                        // matches.
                        if (obj.ClassId == "MEDICAT_INFADMACT")
                        {
                            return new AdministerAction(obj);
                        }

                        // Any other class id, null included, yields a PrescribeAction.
                        // AdministrationItem casts to that type for item type code "A".
                        return new PrescribeAction(obj);
                    }, this);
                default:
                    // Fields other than InfusionAction are created by the ObjectModel base
                    // implementation.
                    return base.CreateField(name, field);
            }
        }
        #endregion
        
        /// <summary>Initializes a new instance of the <see cref="DosageOnTimeModel" /> class.</summary>
        /// <param name="dataSource"></param>
        public DosageOnTimeModel(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public override HiXObjectReference ObjectId => new HiXObjectReference("MEDICAT_DOSISOPTIJD", ((string) this["UniqueIdentifier"].Value).Split(','));

        /// <inheritdoc />
        public InfusionActionBase InfusionAction => this["InfusionAction"].ValueAs<InfusionActionBase>();

        /// <inheritdoc />
        public AdministrationState AdministrationState => (AdministrationState) this["AdministrationState"].Value;

        /// <inheritdoc />
        public string CorrespondingRegistrationCode => this["CorrespondingRegistrationCode"].ValueAs<string>();

        /// <inheritdoc />
        public bool HasInfusion => !string.IsNullOrEmpty(this["MedicatieOpdracht"].ValueAs<ObjectModel>()?["Schema"].ValueAs<ObjectModel>()?["InfusionId"].ValueAs<string>());

        /// <inheritdoc />
        public HiXObjectReference PrescriptionId => this["MedicatieOpdracht"].ValueAs<ObjectModel>().ObjectId;

        /// <inheritdoc />
        public string ObjectDescription => this["ObjectDescription"].DisplayValue;
    }
}
