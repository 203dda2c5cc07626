namespace ZenreNor.Mobile.Modules.OR.Constants
{
    /// <summary>
    /// Shared by the controller's LogicClassId, which repeats this string literally; the two must
    /// be changed together.
    /// </summary>
    public static class ClassIds
    {
        /// <summary>
        /// Default Class Id of all classes defined in this module
        /// </summary>
        public const string OR = "OK_OKINFO";
    }
}
