using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents a prescription that is may be edited.
    /// </summary>
    [DisablePredefinedTextFieldBinding]
    public class EditablePrescription : ObjectModel
    {
        /// <summary>
        /// The lookup list for this field shows the text's display value of each candidate.
        /// </summary>
        private const string supplementalProductIndicationLookUpFieldPath = "[Text].DisplayValue";
        /// <summary>
        /// The lookup list for the DBC field shows each candidate's description display value.
        /// </summary>
        private const string DBCLookUpFieldPath = "[Description].DisplayValue";

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <value> The schema of this prescription. </value>
        public EditableSchema Schema => this["Schema"].ValueAs<EditableSchema>();

        /// <summary>
        /// Gets whether the medicine of this prescription is an expensive medicine or not.
        /// </summary>
        public bool HasExpensiveMedicineWarning
        {
            get
            {
                // Warning type "18" marks an expensive medicine; any one matching warning is
                // enough, and an empty list gives false.
                return Warnings.Any(warning => warning.WarningType == "18");
            }
        }

        /// <summary>
        /// Gets the warnings bound to this prescription.
        /// </summary>
        /// <value> The warnings of this prescription. </value>
        public IEnumerable<EditableWarning> Warnings => this["Warnings"].ValueAs<IEnumerable<EditableWarning>>();

        /// <summary>
        /// Creates a new instance of <see cref="EditablePrescription"/> with the given data as a source.
        /// </summary>
        /// <param name="dataSource"> The data to be used as a source. May not be <c>null</c>. </param>
        public EditablePrescription(ExchangeObject dataSource) : base(dataSource)
        {

        }

        /// <summary>
        /// Maps field names to typed wrappers so nested objects come back as models rather than raw
        /// exchange objects; any other name falls back to the base field.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case nameof(Schema):
                    return new ObjectObjectModelField<EditableSchema>(name, field, obj => new EditableSchema(obj), this);
                case nameof(Warnings):
                    return new CollectionObjectModelField<EditableWarning>(name, field, obj => new EditableWarning(obj), this);
                case nameof(SupplementalProductIndication):
                    return new ObjectObjectModelField<ISupplementalProductIndication>(name, field, obj => new SupplementalProductIndication(obj), this);
                // The field is named "DBC" rather than after a property, so the literal must match
                // the exchange data exactly.
                case "DBC":
                    return new ObjectObjectModelField<Dbc>(name, field, obj => new Dbc(obj), this);
                default:
                    return base.CreateField(name, field);
            }
        }

        /// <summary>
        /// Lookups are wired once the fields exist; doing it in the constructor would reach fields
        /// before initialisation.
        /// </summary>
        protected override void OnInitialized()
        {
            SetDbcLookUp();
            SetSupplementalProductIndicationFieldLookUp();
        }

        private void SetDbcLookUp()
        {
            IObjectModelField DBCField = this["DBC"];

            // Candidates are fetched per draft, so the lookup depends on this object's ObjectId
            // being set.
            DBCField.LookupServiceCaller = PrescriptionDraftRepository.Instance.GetDbcsForPrescriptionDraft(ObjectId);
            DBCField.LookupFieldPath = DBCLookUpFieldPath;
        }

        private void SetSupplementalProductIndicationFieldLookUp()
        {
            IObjectModelField supplementalProductIndicationField = this[nameof(SupplementalProductIndication)];
            // Uses the draft repository, unlike PrescriptionModel which goes through the
            // template's id.
            supplementalProductIndicationField.LookupServiceCaller = PrescriptionDraftRepository.Instance.GetSupplementalProductIndicationsForPrescriptionDraft(ObjectId);
            supplementalProductIndicationField.LookupFieldPath = supplementalProductIndicationLookUpFieldPath;
        }
    }
}
