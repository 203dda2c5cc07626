namespace ZenreNor.Mobile.Core.Data {
    /// <summary>
    /// Enumeration of states an object model can be in
    /// </summary>
    public enum ObjectModelState {
        /// <summary>
        /// The object is new
        /// </summary>
        New,

        /// <summary>
        /// The object is existing
        /// </summary>
        Existing,

        /// <summary>
        /// The object is deleted
        /// </summary>
        Deleted,
        Added,
        NotSaved,
        Unchanged,
    }
}
