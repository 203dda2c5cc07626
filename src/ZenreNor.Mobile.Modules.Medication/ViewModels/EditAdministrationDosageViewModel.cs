/*
 * Edits one dosage value of an administration: the field's current value is read as a double into
 * Dosage, the view changes Dosage, and both commit and discard return its current value, so the
 * caller receives the edited number either way.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Resources;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    public class EditAdministrationDosageViewModel : ObjectViewModel<Administration>
    {
        public AdministrationItem Item { get; }
        public IObjectModelField Field { get; }

        public double Dosage
        {
            get => _dosage;
            set
            {
                _dosage = value;
                RaisePropertyChanged();
            }
        }

        private double _dosage;

        public EditAdministrationDosageViewModel(Administration administration, IObjectModelField field) : base(administration)
        {
            Item = administration.AdministrationItem;
            Field = field;
            // Goes through the property setter, so a change notification is raised during
            // construction.
            Dosage = Field.ValueAs<double>();
        }

        protected override object DetermineCommitResult()
        {
            return Dosage;
        }

        protected override object DetermineDiscardResult()
        {
            return Dosage;
        }
    }
}
