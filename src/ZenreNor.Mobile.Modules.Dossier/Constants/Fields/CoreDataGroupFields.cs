namespace ZenreNor.Mobile.Modules.Dossier.Constants.Fields {
    /// <summary>
    ///     Defines constants for all the fields in a Core Data group.
    /// </summary>
    public class CoreDataGroupFields {
        /// <summary>
        ///     Name of a group.
        /// </summary>
        public const string Name = "Naam";
    }
}
