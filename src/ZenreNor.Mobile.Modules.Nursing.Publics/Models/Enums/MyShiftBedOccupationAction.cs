namespace ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums
{
    /// <summary>
    /// Action of MyShiftBedOccupation for changes and updates.
    /// </summary>
    public enum MyShiftBedOccupationAction
    {
        /// <summary>
        /// Activity get added to bedoccupation. 
        /// </summary>
        AddActivity,

        /// <summary>
        /// Favorite bed is changed. 
        /// </summary>
        FavoriteBedChanged,

        /// <summary>
        /// Activity orderstate is changed. 
        /// </summary>
        ActivityOrderstateChanged,

        /// <summary>
        /// Annotation of activity is updated. 
        /// </summary>
        AnnotationUpdated,

        /// <summary>
        /// The data of my shift has changed; the bed occupations are loaded again.
        /// </summary>
        RefreshData,

        /// <summary>
        /// An activity of a bed occupation has been refreshed.
        /// </summary>
        RefreshBedOccupation,

        /// <summary>
        /// The annotation view is closed after its annotation has been saved.
        /// </summary>
        CloseView,

        /// <summary>
        /// Activity is added to or edited in the bed occupation; the same action as <see cref="AddActivity"/>.
        /// </summary>
        AddEditActivity = AddActivity,

        /// <summary>
        /// Activity orderstate is changed; the same action as <see cref="ActivityOrderstateChanged"/>.
        /// </summary>
        StateChange = ActivityOrderstateChanged,

        /// <summary>
        /// Annotation of activity is updated; the same action as <see cref="AnnotationUpdated"/>.
        /// </summary>
        CareActivityAnnotationAdd = AnnotationUpdated
    }
}
