namespace ZenreNor.Mobile.Modules.Nursing.Publics.Enums
{
    // Imported by Agenda's homecare download batch (015), which use no type
    // from it; declared without members so that those imports resolve.
}
