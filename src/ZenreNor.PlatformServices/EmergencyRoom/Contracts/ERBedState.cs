namespace ZenreNor.PlatformServices.EmergencyRoom.Contracts
{
    /// <summary>
    /// Describes the state of an er bed.
    /// </summary>
    public enum ERBedState
    {
        #region Enumerators

        #region UnOccupied

        /// <summary>
        /// UnOccupied
        /// </summary>
        UnOccupied = 0,

        #endregion UnOccupied

        #region Occupied

        /// <summary>
        /// Occupied
        /// </summary>
        Occupied = 1,

        #endregion Occupied

        #region Blocked

        /// <summary>
        /// Blocked
        /// </summary>
        Blocked = 2,

        #endregion Blocked

        #region Reserved

        /// <summary>
        /// Reserved
        /// </summary>
        Reserved = 3,

        #endregion Reserved

        #region KeptOccupied

        /// <summary>
        /// KeptOccupied
        /// </summary>
        KeptOccupied = 4,

        #endregion KeptOccupied

        #endregion Enumerators
    }
}
