namespace ZenreNor.Mobile.Modules.Consult.Constants.Fields
{
    /// <summary>
    /// Contains constants for fields in the <see cref="IConsultNode"/> interface.
    /// </summary>
    public static class BaseNodeFields
    {
        /// <summary>
        /// The field name that holds a node's node objects.
        /// </summary>
        public const string NodeObjects = "NodeObjects";
    }
}
