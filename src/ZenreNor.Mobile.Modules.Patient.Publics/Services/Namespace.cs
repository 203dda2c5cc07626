namespace ZenreNor.Mobile.Modules.Patient.Publics.Services
{
    // Imported by the patient scanner view model (056), which use no type
    // from it; declared without members so that those imports resolve.
}
