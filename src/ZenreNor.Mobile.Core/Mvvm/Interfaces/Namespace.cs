namespace ZenreNor.Mobile.Core.Mvvm.Interfaces
{
    // Imported by the predefined text overview view model, which uses no type
    // from it; declared without members so that the import resolves.
}
