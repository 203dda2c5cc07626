namespace ZenreNor.Mobile.Modules.FormManager.Publics.Models
{
    /// <summary>
    /// The type of a composite form parameter; parsed by name from the server's FieldTypeID.
    /// </summary>
    public enum FieldType
    {
        /// <summary>
        /// A whole number.
        /// </summary>
        Integer,

        /// <summary>
        /// A text.
        /// </summary>
        String,

        /// <summary>
        /// A long text.
        /// </summary>
        Memo,

        /// <summary>
        /// Yes or no.
        /// </summary>
        Boolean,

        /// <summary>
        /// A floating point number.
        /// </summary>
        Float,

        /// <summary>
        /// An amount of money.
        /// </summary>
        Currency,

        /// <summary>
        /// A date with a time.
        /// </summary>
        Timestamp,

        /// <summary>
        /// A date.
        /// </summary>
        Date,

        /// <summary>
        /// A time of day.
        /// </summary>
        Time,

        /// <summary>
        /// A reference to one object.
        /// </summary>
        ObjectReference,

        /// <summary>
        /// A reference to a collection of objects.
        /// </summary>
        CollectionReference
    }
}
