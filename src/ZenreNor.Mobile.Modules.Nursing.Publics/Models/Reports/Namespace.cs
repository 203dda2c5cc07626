namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models.Reports
{
    // Imported by the nursing report repository (050), which use no type
    // from it; declared without members so that those imports resolve.
}
