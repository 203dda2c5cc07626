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
        AnnotationUpdated
    }
}
