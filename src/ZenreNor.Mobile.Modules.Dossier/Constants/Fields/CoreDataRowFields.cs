namespace ZenreNor.Mobile.Modules.Dossier.Constants.Fields {
    /// <summary>
    ///     Defines constants for all the fields in a Core Data row.
    /// </summary>
    public class CoreDataRowFields {
        /// <summary>
        ///     Value object of a row.
        /// </summary>
        public const string ValueObject = "WaardeObject";
    }
}
