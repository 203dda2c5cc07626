using System.Diagnostics;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Medication.Models.Base;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions.Base;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>Represents a prescription schema element in Hix Medication.</summary>
    [DebuggerDisplay("{DebugInfo,nq}")]
    public class AdministrationItem : ObjectModel, IAdministrationItemModel
    {
        #region Underlying field
        //  The Group property will be set upon initialization, but if that Group object changes (because it is updated through services),
        //  we cannot connect the AdministrationItem to it because of the limitations of the ObjectModel class.
        //  Therefore, when adding an item to the Administration Board, we keep track of a "manual update", even though the backing object in the DataSource is outdated. 
        //  That manual update is saved in the ObjectModelField, but in a separate .Value. This means that it is no longer eligible for refresh from services.
        //  Away with this roundabout way, you might think? No can do. What could we do? Not be able to end the infusion prematurely, of course.
        //  So in a specific scenario (only when adding the MS to the board), we set the Value to the new Group containing the new DosageOnTime,
        //  so we can abort the infusion.
        //  Aborting the infusion after restoring it to the board from offline mutations still works because those situations require a mutation refresh.

        /// <summary>Underlying field for <see cref="Group" />.</summary>
        public AdministrationGroup _group = null;
        #endregion

        #region Public properties
        /// <inheritdoc />
        public AdministrationGroup Group
        {
            // A non-null value from the server field wins; the stored fallback is used only when
            // the field yields null.
            get => this["Group"].ValueAs<AdministrationGroup>() ?? _group;
            set
            {
                // The field is only written when it is an ObjectModelField; the fallback is always
                // written, so the getter still has a value when the field is of another type.
                if (this["Group"] is ObjectModelField field)
                {
                    field.Value = value;
                }

                _group = value;
            }
        }

        /// <inheritdoc />
        public Administration CurrentAdministration => (Administration)this["CurrentAdministration"].Value;

        /// <inheritdoc />
        public DosageOnTimeModel CurrentDosageOnTime => (DosageOnTimeModel)this["CurrentDosageOnTime"].Value;

        /// <inheritdoc />
        public Infusion Infusion => this["Infusion"].ValueAs<Infusion>();

        /// <inheritdoc />
        public InfusionActionBase InfusionAction => this["InfusionAction"].ValueAs<InfusionActionBase>();

        /// <inheritdoc />
        public string DosageText => this["DosageText"].ValueAs<string>();

        /// <inheritdoc />
        public string TimeText => this["TimeText"].ValueAs<string>();

        /// <inheritdoc />
        public string ItemTypeCode => this["ItemTypeCode"].ValueAs<string>();

        /// <inheritdoc />
        public int DosageCount => this["DosageCount"].ValueAs<int>();

        /// <inheritdoc />
        public bool IsAdministered => this["IsAdministered"].ValueAs<bool>();

        /// <inheritdoc />
        public bool IsAdministeredAfterStop => this["IsAdministered"].ValueAs<bool>() && CurrentDosageOnTime.AdministrationState == AdministrationState.RegisteredAfterStopDate;

        /// <inheritdoc />
        public bool IsAllowed => this["IsAllowed"].ValueAs<bool>();

        /// <inheritdoc />
        public bool IsApproved => this["IsApproved"].ValueAs<bool>();

        /// <inheritdoc />
        public bool IsDispensed => this["IsDispensed"].ValueAs<bool>();

        /// <inheritdoc />
        public bool IsDispensing => this["IsDispensing"].ValueAs<bool>();

        /// <inheritdoc />
        public bool IsInactive => this["IsInactive"].ValueAs<bool>();

        /// <inheritdoc />
        public bool IsNotAdministered => this["IsNotAdministered"].ValueAs<bool>();

        /// <inheritdoc />
        public AdministerAction AdministerAction {
            get
            {
                // An administer action already linked to the current dosage moment takes priority
                // over any lookup by item type.
                if (CurrentDosageOnTime.InfusionAction is AdministerAction administerAction)
                {
                    return administerAction;
                }

                // Item type "L" is also used by AdministrationGroup to mark a continuous infusion
                // item.
                switch (ItemTypeCode)
                {
                    case "L":
                    case "I":
                        // For "L" and "I" the last administer action of the infusion is returned,
                        // or null when it has none.
                        return Infusion.AdministerActions.LastOrDefault();
                    case "F":
                    case "D":
                    case "E":
                        // An administer action for the current administration is preferred; a
                        // prepared action with the same administration is the fallback.
                        return Infusion.AdministerActions.FirstOrDefault(action => action.Administration.ObjectId == CurrentAdministration.ObjectId) ??
                               Infusion.PreparedActions.FirstOrDefault(action => action.Administration.ObjectId == CurrentAdministration.ObjectId);
                    case "A":
                        // This cast throws if the dosage moment's action is not a PrescribeAction;
                        // an AdministerAction never gets here because of the check above.
                        return ((PrescribeAction)CurrentDosageOnTime.InfusionAction).AdministerActions.FirstOrDefault();
                    default:
                        return null;
                }
            }
        }

        /// <inheritdoc />
        public string StatusInformationCode => this["StatusInformationCode"].ValueAs<string>();

        /// <inheritdoc />
        public ObjectModel Location => this["Location"].ValueAs<ObjectModel>();
        #endregion

        #region Constructors
        /// <summary>Initializes a new instance of the <see cref="AdministrationItem" /> class.</summary>
        /// <param name="dataSource"></param>
        public AdministrationItem(ExchangeObject dataSource) : base(dataSource)
        {
        }
        #endregion

        #region Protected methods
        /// <inheritdoc />
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "CurrentAdministration":
                    return new ObjectObjectModelField<Administration>(name, field, obj => new Administration(obj), this);
                case "CurrentDosageOnTime":
                    return new ObjectObjectModelField<DosageOnTimeModel>(name, field, obj => new DosageOnTimeModel(obj), this);
                case "Group":
                    return new ObjectObjectModelField<AdministrationGroup>(name, field, obj => new AdministrationGroup(obj), this);
                case "Infusion":
                    return new ObjectObjectModelField<Infusion>(name, field, obj => new Infusion(obj), this);
                case "InfusionAction":
                    return new ObjectObjectModelField<InfusionActionBase>(name, field, obj =>
                    {
                        // Objects of class "MEDICAT_INFADMACT" become AdministerAction; every
                        // other class id becomes PrescribeAction. This rule is repeated in
                        // DosageOnTimeModel and both copies must stay the same.
                        if (obj.ClassId == "MEDICAT_INFADMACT")
                        {
                            return new AdministerAction(obj);
                        }

                        return new PrescribeAction(obj);
                    }, this);
                default:
                    return base.CreateField(name, field);
            }
        }
        #endregion

        #region Debug properties
        private string DebugInfo => TimeText + " " + DosageText;
        #endregion
    }
}
