namespace ZenreNor.Mobile.Modules.Dcr.Publics.Constants
{
    // Imported by Agenda's homecare downloads (015), which use no type
    // from it; declared without members so that the import resolves.
}
