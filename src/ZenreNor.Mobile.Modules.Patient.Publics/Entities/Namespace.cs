namespace ZenreNor.Mobile.Modules.Patient.Publics.Entities
{
    // Imported by the workflow order service call definitions (076), which use no type
    // from it; declared without members so that those imports resolve.
}
