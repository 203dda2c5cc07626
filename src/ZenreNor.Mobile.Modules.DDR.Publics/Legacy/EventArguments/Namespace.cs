namespace ZenreNor.Mobile.Modules.DDR.Publics.Legacy.EventArguments
{
    // Imported by DDR's IInternalControlViewModel (028), which uses no type
    // from it; declared without members so that the import resolves.
}
