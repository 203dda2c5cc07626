namespace ZenreNor.Mobile.Modules.Nursing.Publics.DTO
{
    // Imported by the MyShift activity and annotation models (050), which use no type
    // from it; declared without members so that those imports resolve.
}
