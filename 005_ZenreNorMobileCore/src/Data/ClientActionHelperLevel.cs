namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Specifies the level at which the client action helper should draw it's data from.
    /// </summary>
    public enum ClientActionHelperLevel
    {
        /// <summary>
        /// No data should be returned for the client action. In this case the request will be performed without a specified user or patient context.
        /// 
        /// When you see the option 'sending without user or patient' in the Mobile Configuration client action section, you can choose this option. 
        /// </summary>
        None,
        /// <summary>
        /// The client action will draw its data from the currently loaded user
        /// </summary>
        User,
        /// <summary>
        /// The client action will draw its data from the currently loaded patient
        /// </summary>
        Patient,
    }
}
