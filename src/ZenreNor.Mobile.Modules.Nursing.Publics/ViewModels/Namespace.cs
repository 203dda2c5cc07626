namespace ZenreNor.Mobile.Modules.Nursing.Publics.ViewModels
{
    // Imported by the nursing views (051) and Agenda's homecare patient lists (015), which use no type
    // from it; declared without members so that those imports resolve.
}
