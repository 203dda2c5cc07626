namespace ZenreNor.Mobile.Modules.Admittance.Constants
{
    /// <summary>
    /// String keys under which filter values are persisted; renaming one loses values already
    /// stored under the old key.
    /// </summary>
    internal class Filters
    {
        /// <summary>
        /// PersistedFilter.
        /// </summary>
        public static string PersistedWard = "PersistedWard";

        /// <summary>
        /// PersistedFilter.
        /// </summary>
        public const string PersistedAdmittanceWardLocation = "PersistedAdmittanceWardLocation";

        /// <summary>
        /// PersistedFilter.
        /// </summary>
        public const string PersistedAdmittancePhysician = "PersistedAdmittancePhysician";

        /// <summary>
        /// PersistedFilter.
        /// </summary>
        public const string PersistedAdmittanceSpecialism = "PersistedAdmittanceSpecialism";

        /// <summary>
        /// PersistedFilter.
        /// </summary>
        public const string PersistedAdmittanceIncludeCoPractitionersFilterValue = "PersistedAdmittanceIncludeCoPractitioners";

        /// <summary>
        /// PersistedFilter.
        /// </summary>
        public const string PersistedAdmittanceIncludePlannedAdmittances = "PersistedAdmittanceIncludePlannedAdmittances";

        /// <summary>
        /// Property name of admittance bed occupation filter value switched on.
        /// </summary>
        public const string InitialFilterValueSet = "InitialFilterValueSet";

        /// <summary>
        /// PersistedFilter.
        /// </summary>
        public const string BedOccupationWardLocationFilter = "WardLocation";

        /// <summary>
        /// PersistedFilter.
        /// </summary>
        public const string BedOccupationOrganisationalUnitsFilter = "OrganisationalUnits";

        /// <summary>
        /// PersistedFilter.
        /// </summary>
        public const string BedOccupationShowPlannedFilter = "ShowPlanned";
    }
}
