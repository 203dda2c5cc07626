namespace ZenreNor.Mobile.Modules.Patient.Publics.PatientModels
{
    // Imported by the resource planning plan object (068), which use no type
    // from it; declared without members so that those imports resolve.
}
