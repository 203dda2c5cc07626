namespace ZenreNor.Mobile.Modules.Agenda.Publics.Services
{
    // Imported by Agenda's homecare view models (015), which use no type
    // from it; declared without members so that those imports resolve.
}
