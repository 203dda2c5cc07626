namespace ZenreNor.Mobile.Modules.Multimedia
{
    /// <summary>
    /// General tags used for ECG measurements.
    /// </summary>
    public static class EcgMeasurements
    {
        /// <summary>
        ///  VRate measurement: Ventricular heart rate in Hertz (beats/sec).
        /// </summary>
        public const string VRate = "VRate";

        /// <summary>
        /// Frequency measurement: Heart rate in Hertz (beats/sec), derived from two R-R intervals.
        /// </summary>
        public const string Frequency = "Frequency";

        /// <summary>
        /// PR Interval measurement: The PR interval in seconds.
        /// </summary>
        public const string PrInterval = "PR Interval";

        /// <summary>
        ///  QRS Duration measurement: The QRS duration in seconds.
        /// </summary>
        public const string QrsDuration = "QRS Duration";

        /// <summary>
        /// QRS Axis measurement: The QRS axis in degrees.
        /// </summary>
        public const string QrsAxis = "QRS Axis";

        /// <summary>
        /// QT Interval measurement: The QT interval in seconds.
        /// </summary>
        public const string QtInterval = "QT Interval";

        /// <summary>
        /// Fridericia QTc Interval measurement.
        /// </summary>
        public const string QtcInterval = "QTc Interval";
    }
}
