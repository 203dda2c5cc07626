namespace ZenreNor.PlatformServices.Agenda.Contracts
{
    /// <summary>
    /// Represents the status of a certain Agenda call
    /// </summary>
    public enum AgendaStatus
    {
        /// <summary>
        /// The call produced a general failure
        /// </summary>
        Failure = 0,

        /// <summary>
        /// The call executed successfully
        /// </summary>
        Success = 1,

        /// <summary>
        /// The user has no rights for the given call
        /// </summary>
        NoRights = 2
    }

    /// <summary>
    /// Represents the rights used to retrieve plan duration information
    /// </summary>
    public enum AgendaServicePlanRights
    {
        /// <summary>
        /// Returns all appointments, even those not newly plannable
        /// </summary>
        All = 0,

        /// <summary>
        /// Returns only the appointments that a patient can plan
        /// </summary>
        Patient = 1,

        /// <summary>
        /// Returns only the appointments that a physician can plan
        /// </summary>
        Physician = 2
    }

    /// <summary>
    /// The mutation reason types configurable in HiX
    /// </summary>
    public enum AppointmentMutationReasonType
    {
        /// <summary>
        /// The numbers are set explicitly, so reordering the members does not change them.
        /// Renumbering a member would change what a stored or sent integer means.
        /// </summary>
        Authorisation = 0,
        /// <summary>
        /// The names should be used as they stand. Each one matches a numbered reason type.
        /// </summary>
        Flattens = 1,
        Cancellation = 2,
        Blockage = 3,
        Displacement = 4,
        /// <summary>
        /// The highest value is 5. A new member needs a new number, not one that is already in use.
        /// </summary>
        Spout = 5,
        Block = 6,
        Blockade = 7,
        Cancel = 8,
        Movement = 9,
    }
}
