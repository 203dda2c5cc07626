namespace ZenreNor.Mobile.Modules.Allergy.Publics.ViewModels
{
    // Imported by Agenda's homecare patient lists (015), which use no type
    // from it; declared without members so that those imports resolve.
}
