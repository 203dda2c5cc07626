namespace ZenreNor.Mobile.Modules.Admittance.Constants
{
    /// <summary>
    /// Class ids of logical objects.
    /// </summary>
    internal class ClassIds
    {
        /// <summary>
        /// The BedOccupation namespace.
        /// </summary>
        public const string BedOccupation = "OPNAME_BEDBEZETTING";

        /// <summary>
        /// The OrganisationalUnit namespace.
        /// </summary>
        public const string OrganisationalUnit = "OPNAME_EENHEID";

        /// <summary>
        /// The Admittance namespace.
        /// </summary>
        public const string Admittance = "OPNAME_OPNAME";

        /// <summary>
        /// The Admittance period namespace.
        /// </summary>
        public const string AdmittancePeriod = "OPNAME_OPNMUT";

        /// <summary>
        /// The admittance locations namespace.
        /// </summary>
        public const string AdmittanceLocation = "CSZISLIB_LOCATION";

        /// <summary>
        /// The bedblockade namespace.
        /// </summary>
        public const string BedBlockade = "OPNAME_OPNBLOKBED";
    }
}
