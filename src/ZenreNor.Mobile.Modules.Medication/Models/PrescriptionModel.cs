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
    /// Represents a prescription.
    /// </summary>
    [DisablePredefinedTextFieldBinding]
    public class PrescriptionModel : ObjectModel, IPrescriptionModel
    {
        private const string supplementalProductIndicationLookUpFieldPath = "[Text].DisplayValue";
        private const string DBCLookUpFieldPath = "[Description].DisplayValue";
        /// <summary>
        /// Held outside the exchange data; setting it reconfigures the lookups.
        /// </summary>
        private PrescriptionTemplateModel _template;

        /// <summary>
        /// Gets or sets the template at the base of the prescription.
        /// </summary>
        /// <value> The prescription template the prescription is based on. </value>
        public PrescriptionTemplateModel Template
        {
            get
            {
                return _template;
            }
            set
            {
                // The lookups are rebuilt on every set because they depend on the template's id.
                _template = value;
                // Must run after the field is stored, since the lookups read Template.
                SetDbcLookUp();
                SetSupplementalProductIndicationFieldLookUp();
            }
        }

        /// <summary>
        /// Gets the patterns of the dosages for this prescription.
        /// </summary>
        /// <value> The dosage patterns of this prescription. </value>
        public IEnumerable<IObjectModel> DosagePattern => (IEnumerable<IObjectModel>)this["DosagePattern"].Value;

        /// <summary>
        /// Gets the warnings bound to this prescription.
        /// </summary>
        /// <value> The warnings of this prescription. </value>
        public IEnumerable<IWarningModel> Warnings => (IEnumerable<IWarningModel>)this["Warnings"].Value;

        /// <summary>
        /// Gets whether the medication prescription is paused.
        /// </summary>
        public bool Paused => this["TotNaderOrdeGestopt"].ValueAs<bool>();

        /// <summary>
        ///  Gets whether the medicine of this prescription is an expensive medicine or not.
        /// </summary>
        public bool HasExpensiveMedicineWarning
        {
            get
            {
                // The cast assumes every warning is a WarningModel, which CreateField guarantees;
                // any other implementation would throw.
                return Warnings.Any(warning => ((WarningModel)warning).WarningType == "18");
            }
        }

        /// <summary>
        /// Gets the supplemental product indication of this prescription if present.
        /// </summary>
        public SupplementalProductIndication SupplementalProductIndication => this["SupplementalProductIndication"].ValueAs<SupplementalProductIndication>();

        /// <summary>
        /// Gets the expensive medicine custom indication of this prescription if present.
        /// </summary>
        public string ExpensiveMedicineCustomIndication => this["ExpensiveMedicineCustomIndication"].ValueAs<string>();

        /// <summary>
        /// Gets the DBC of this prescription if present.
        /// </summary>
        public Dbc Dbc => this["DBC"].ValueAs<Dbc>();

        /// <summary>
        /// Creates a new instance of <see cref="PrescriptionModel"/> with the given data as a source.
        /// </summary>
        /// <param name="dataSource"> The data to be used as a source. May not be <c>null</c>. </param>
        public PrescriptionModel(ExchangeObject dataSource) : base(dataSource)
        {

        }

        /// <summary>
        /// Wraps warnings, indications and DBC values in typed models; other names use the base
        /// field.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case nameof(Warnings):
                    // Warnings are created as WarningModel, which HasExpensiveMedicineWarning
                    // relies on when casting.
                    return new CollectionObjectModelField<IWarningModel>(name, field, obj => new WarningModel(obj), this);
                case nameof(SupplementalProductIndication):
                    return new ObjectObjectModelField<ISupplementalProductIndication>(name, field, obj => new SupplementalProductIndication(obj), this);
                case "DBC":
                    return new ObjectObjectModelField<Dbc>(name, field, obj => new Dbc(obj), this);
                default:
                    return base.CreateField(name, field);
            }
        }

        private void SetDbcLookUp()
        {
            IObjectModelField DBCField = this["DBC"];

            // With no template the id passed is null; the lookup is always rebuilt when Template
            // changes.
            DBCField.LookupServiceCaller = PrescriptionRepository.Instance.GetDbcsForPrescription(Template?.ObjectId);
            DBCField.LookupFieldPath = DBCLookUpFieldPath;
        }

        private void SetSupplementalProductIndicationFieldLookUp()
        {
            IObjectModelField supplementalProductIndicationField = this[nameof(SupplementalProductIndication)];
            // Candidates depend on the template, not on this prescription's own id.
            supplementalProductIndicationField.LookupServiceCaller = PrescriptionRepository.Instance.GetSupplementalProductIndicationsForPrescription(Template?.ObjectId);
            supplementalProductIndicationField.LookupFieldPath = supplementalProductIndicationLookUpFieldPath;
        }
    }
}
