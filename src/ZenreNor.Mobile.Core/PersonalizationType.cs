namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Contains Personalizable mode
    /// </summary>
    internal enum PersonalizationType
    {
        /// <summary>
        /// Values are ordinal-based, so reordering them changes any stored numeric values.
        /// </summary>
        PatientSelection,

        DossierSelection,
        Specialism,
    }
}
