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
        Unknown = '\0',
        /// <summary>
        /// One value, built as a single value.
        /// </summary>
        Single = Normal,
        /// <summary>
        /// Up to two values, built as a double value.
        /// </summary>
        Number = Double,
        /// <summary>
        /// Blood pressure, built as a pressure value.
        /// </summary>
        Blood = Pressure,
        /// <summary>
        /// Three values, built as a triple value.
        /// </summary>
        TroikaPolyPore = Triple,
        /// <summary>
        /// A yes or no, built as a boolean value.
        /// </summary>
        Digit = Boolean,
        YesNo = Boolean,
        /// <summary>
        /// A continuous quantity with a calculated mean, as the pressure.
        /// </summary>
        QuantitativeContinuous = Pressure,
        Formule = Formula,
        /// <summary>
        /// The types below have no code of their own above; each takes a character that no other
        /// member uses.
        /// </summary>
        Datum = 'E',
        Getal = 'H',
        Tijd = 'I',
        Tijdsduur = 'U',
        Karakter = 'K',
        Lijst = 'L',
        Meting = 'M',
        YesNoTextField = 'Y'
    }
}
