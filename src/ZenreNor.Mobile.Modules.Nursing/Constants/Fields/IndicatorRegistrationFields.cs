namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields {
    /// <summary>
    /// Holds all field names which are used in the IndicatorRegistration object.
    /// </summary>
    internal class IndicatorRegistrationFields {
        /// <summary>
        /// This names the indicator field on an indicator registration record.
        /// </summary>
        public const string Indicator = "Indicator";
    }
}
