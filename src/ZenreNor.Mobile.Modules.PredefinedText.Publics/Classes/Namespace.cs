namespace ZenreNor.Mobile.Modules.PredefinedText.Publics.Classes
{
    // Imported by the nursing MyShift activity model (050), which use no type
    // from it; declared without members so that those imports resolve.
}
