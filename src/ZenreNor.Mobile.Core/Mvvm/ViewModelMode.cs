namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// Options for the view model mode.
    /// </summary>
    public enum ViewModelMode
    {
        /// <summary>
        /// Situations in which an object is only shown.
        /// </summary>
        Show,

        /// <summary>
        /// Situations in which an object is edited.
        /// </summary>
        Edit,
        Collection,
        Create,
        Creation,
        DetailEdit,
        EditNew,
        EditNotNew,
        EditWithoutSaving,
        Editable,
        Editing,
        Loading,
        Modal,
        Modify,
        MultipleSelection,
        New,
        NotSet,
        Read,
        ReadOnly,
        Registration,
        Selection,
        SingleSelection,
        Standard,
        Update,
        View,
    }
}
