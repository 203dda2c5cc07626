namespace ZenreNor.Mobile.Modules.Patient.Publics.Models.Profile
{
    // Imported by the workflow base action controller (076), which use no type
    // from it; declared without members so that those imports resolve.
}
