namespace ZenreNor.Mobile.Modules.Admittance.Constants
{
    /// <summary>
    /// Constants for DataTemplates
    /// </summary>
    internal class DataTemplates
    {
        /// <summary>
        /// DataTemplate for BedOccupation.
        /// </summary>
        public const string BedOccupation = "BedOccupationDataTemplate";

        /// <summary>
        /// DataTemplate for newer server version of BedOccupation. Makes use of OrganisationalUnits instead of CareUnits.
        /// </summary>
        public const string BedOccupationV2 = "BedOccupationDataTemplate_V2";

        /// <summary>
        /// DataTemplate for AdmittanceOrganisationalUnit.
        /// </summary>
        public const string AdmittanceOrganisationalUnit = "AdmittanceOrganisationalUnitDataTemplate";

        /// <summary>
        /// DataTemplate for AdmittancePeriod.
        /// </summary>
        public const string AdmittancePeriod = "AdmittancePeriodDataTemplate";

        /// <summary>
        /// DataTemplate for AdmittanceLocation.
        /// </summary>
        public const string AdmittanceLocation = "AdmittanceLocationDataTemplate";

        /// <summary>
        /// DataTemplate for MeasurementPatientAdmittanceInfo.
        /// </summary>
        public const string MeasurementPatientAdmittanceInfo = "MeasurementPatientAdmittanceInfo";

        /// <summary>
        /// DataTemplate for MeasurementPatientAdmittanceInfo_V2.
        /// </summary>
        public const string MeasurementPatientAdmittanceInfo_V2 = "MeasurementPatientAdmittanceInfo_V2";

    }
}
