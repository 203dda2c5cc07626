/*
 * Prepares one report result for a details page. It keeps the model's "Field…" fields, leaving out
 * list and combined free-text list types. When a patient photo field exists, it takes out both the
 * photo and the first field that has a display value, so they can be shown apart from the rest.
 * Each property setter raises a change notification so bindings refresh. For a patient selection,
 * a command opens the patient page through NavigationHelper, passing the read-only flag given at
 * construction.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.ReportGenerator.Helpers;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ViewModels
{
    public class ReportResultDetailsViewModel : ViewModel
    {
        /// <summary>
        /// Set only in the constructor and read when navigating, so it controls whether the patient
        /// page opens read-only.
        /// </summary>
        private bool _showReadOnlyPage;

        private Dictionary<string, string> _captions;
        public Dictionary<string, string> Captions
        {
            get => _captions;
            set
            {
                _captions = value;
                RaisePropertyChanged(nameof(Captions));
            }
        }

        private List<IObjectModelField> _fields;
        public List<IObjectModelField> Fields
        {
            get => _fields;
            set
            {
                _fields = value;
                RaisePropertyChanged(nameof(Fields));
            }
        }

        private bool _isPatientSelection;
        public bool IsPatientSelection
        {
            get => _isPatientSelection;
            set
            {
                _isPatientSelection = value;
                RaisePropertyChanged(nameof(IsPatientSelection));
            }
        }

        private bool _hasPatientPhoto;
        public bool HasPatientPhoto
        {
            get => _hasPatientPhoto;
            set
            {
                _hasPatientPhoto = value;
                RaisePropertyChanged(nameof(HasPatientPhoto));
            }
        }

        private IObjectModelField _patientPhotoField;
        public IObjectModelField PatientPhotoField
        {
            get => _patientPhotoField;
            set
            {
                _patientPhotoField = value;
                RaisePropertyChanged(nameof(PatientPhotoField));
            }
        }

        private IObjectModelField _firstDisplayValueField;
        public IObjectModelField FirstDisplayValueField
        {
            get => _firstDisplayValueField;
            set
            {
                _firstDisplayValueField = value;
                RaisePropertyChanged(nameof(FirstDisplayValueField));
            }
        }

        private ICommand _navigateToPatientCommand;
        public ICommand NavigateToPatientCommand
        {
            get => _navigateToPatientCommand;
            set
            {
                _navigateToPatientCommand = value;
                RaisePropertyChanged(nameof(NavigateToPatientCommand));
            }
        }

        public ReportResultDetailsViewModel(IObjectModel model, Dictionary<string, string> captions, bool isPatientSelection, bool showReadOnlyPage = false)
        {
            Captions = captions;
            IsPatientSelection = isPatientSelection;
            _showReadOnlyPage = showReadOnlyPage;

            // The model must be an ObjectModel. For any other type fieldsBase is null, and the
            // Where call below throws ArgumentNullException.
            var fieldsBase = (model as ObjectModel)?.GetAvailableFields(false);
            // Example: of Field1 (text), Field2 (List) and PatientPhotoField1 (photo), only Field1
            // is kept. Field2 has an excluded type, and "PatientPhotoField1" does not start with
            // "Field".
            Fields = fieldsBase.Where(field => field.FieldName.StartsWith("Field") && field.FieldType != ExchangeFieldValueType.List && field.FieldType != ExchangeFieldValueType.CombinedFreetextList).ToList();
            // Only the first field of photo type whose name starts with "PatientPhotoField" is
            // used. If there is none, the result is null and HasPatientPhoto becomes false.
            PatientPhotoField = fieldsBase.FirstOrDefault(field => field.FieldType == ExchangeFieldValueType.PatientPhoto && field.FieldName.StartsWith("PatientPhotoField"));
            HasPatientPhoto = PatientPhotoField != null;
            if (HasPatientPhoto)
            {
                // The photo field is removed before the display value is picked, so the photo can
                // never be chosen as FirstDisplayValueField.
                Fields.Remove(PatientPhotoField);
                FirstDisplayValueField = Fields.FirstOrDefault(field => !string.IsNullOrEmpty(field.DisplayValue));
                // Removed so the value isn't shown twice. If no field has a display value,
                // FirstDisplayValueField is null and nothing is removed.
                Fields.Remove(FirstDisplayValueField);
            }

            // When this is not a patient selection, NavigateToPatientCommand stays null.
            if (isPatientSelection)
            {
                // The model is captured and cast to ObjectModel only when the command runs.
                NavigateToPatientCommand = new AsyncCommand(async x => await NavigateToPatient((ObjectModel)model));
            }
        }

        private async Task NavigateToPatient(ObjectModel selectedResult)
        {
            await NavigationHelper.ShowAuthorizedPatientPage(selectedResult, this, _showReadOnlyPage);
        }
    }
}
