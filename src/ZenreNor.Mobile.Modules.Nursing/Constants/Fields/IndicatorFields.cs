namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields {
    /// <summary>
    /// Holds all virtual field names which are used in the Indicator object.
    /// </summary>
    internal class IndicatorFields {
        /// <summary>
        /// The field name is case-sensitive and must match the server name exactly.
        /// </summary>
        public const string ScoreDefinition = "ScoreDefinitie";
    }
}
