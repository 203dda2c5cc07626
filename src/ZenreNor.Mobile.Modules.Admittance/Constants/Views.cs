/*
 * Holds the view paths for the admittance filter, patient-by-ward and bed occupation screens, each
 * built by appending a fixed name to ApplicationInfo.ApplicationViewFolder.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Admittance.Constants
{
    internal class Views
    {
        /// <summary>
        /// Each path is computed once, when the type is first initialised, and then stays fixed.
        /// </summary>
        public static readonly string PhysicianForAdmittanceFilterView = ApplicationInfo.ApplicationViewFolder + "PhysicianForAdmittanceFilter";
        public static readonly string SpecialismForAdmittanceFilterView = ApplicationInfo.ApplicationViewFolder + "SpecialismForAdmittanceFilter";
        public static readonly string WardLocationsForAdmittanceFilterView = ApplicationInfo.ApplicationViewFolder + "WardLocationForAdmittanceFilter";
        public static readonly string ClinicalPatientsView = ApplicationInfo.ApplicationViewFolder + "PatientsByWard";
        public static readonly string BedOccupationView = ApplicationInfo.ApplicationViewFolder + "BedOccupation";
    }
}
