namespace ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations
{
    /// <summary>
    /// Each member's value is a character code, so casting a stored char gives the type; a zero
    /// char maps to Unknown.
    /// </summary>
    public enum ParameterType
    {
        Normal = 'N',
        Double = 'D',
        Pressure = 'P',
        Triple = 'T',
        AAgent = 'A',
        Waves = 'W',
        Text = 'S',
        Alarm = 'R',
        Boolean = 'B',
        Target = 'G',
        Control = 'Z',
        Formula = 'F',
        Obstetrics = 'O',
        /// <summary>
        /// The null character is the fallback when no type code is present.
        /// </summary>
        Unknown = '\0'
    }
}
