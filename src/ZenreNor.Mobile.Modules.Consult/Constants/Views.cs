using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Consult.Constants
{
    /// <summary>
    /// Contains constants for view names.
    /// </summary>
    public static class Views
    {
        /// <summary>
        /// The consult draft registration view name.
        /// </summary>
        public static string RegistrationDraftViewName = ApplicationInfo.ApplicationViewFolder + "DraftConsultRegistration";

        /// <summary>
        /// The consult draft registration part view name used to add part to a registration.
        /// </summary>
        public static string DraftRegistrationPartViewName = ApplicationInfo.ApplicationViewFolder + "DraftConsultRegistrationPart";

        /// <summary>
        /// The consult registration view name.
        /// </summary>
        public static string ConsultRegistrationV2 = ApplicationInfo.ApplicationViewFolder + "ConsultRegistrationV2";

        /// <summary>
        /// The consult registration draft view name used to update the registration.
        /// </summary>
        public static string UpdateDraftRegistrationViewName = ApplicationInfo.ApplicationViewFolder + "UpdateConsultRegistrationDraft";

        /// <summary>
        /// The consult locations view name.
        /// </summary>
        public static string ConsultLocationsView = ApplicationInfo.ApplicationViewFolder + "ConsultLocation";

        /// <summary>
        /// The consult DBC view name.
        /// </summary>
        public static string ConsultDBCView = ApplicationInfo.ApplicationViewFolder + "ConsultRegistrationDBC";

        /// <summary>
        /// The consult virtual indication view name.
        /// </summary>
        public static string ConsultVirtualIndicationView = ApplicationInfo.ApplicationViewFolder + "ConsultVirtualIndication";

        /// <summary>
        /// The consult practitioner view name
        /// </summary>
        public static string ConsultPractitionerView = ApplicationInfo.ApplicationViewFolder + "ConsultPractitioner";

        /// <summary>
        /// The consult specialism view name.
        /// </summary>
        public static string ConsultSpecialismView = ApplicationInfo.ApplicationViewFolder + "ConsultSpecialismV2";

        /// <summary>
        /// The consul consult type view name
        /// </summary>
        public static string ConsultTypeView = ApplicationInfo.ApplicationViewFolder + "ConsultType";

        /// <summary>
        /// The consult navigation object view name.
        /// </summary>
        public static string NavigationObjectView = ApplicationInfo.ApplicationViewFolder + "NavigationObject";

        /// <summary>
        /// The consult registration parts view name
        /// </summary>
        public static string RegistrationPartView = ApplicationInfo.ApplicationViewFolder + "ConsultRegistrationParts";

        /// <summary>
        /// The consult filter data view name for registration parts.
        /// </summary>
        public static string RegistrationFilterDataView = ApplicationInfo.ApplicationViewFolder + "ConsultFilterData";

        /// <summary>
        /// The consult access level view name.
        /// </summary>
        public static string ConsultAccessLevelView = ApplicationInfo.ApplicationViewFolder + "ConsultAccess";

        /// <summary>
        /// Primary care report filterdata view
        /// </summary>
        public static string PrimaryCareReportFilterDataView = ApplicationInfo.ApplicationViewFolder + "ConsultPrimaryCareFilterData"; 

        /// <summary>
        /// Secondary care report filterdata view
        /// </summary>
        public static string SecondaryCareReportFilterDataView = ApplicationInfo.ApplicationViewFolder + "ConsultSecondaryCareFilterData"; 
    }
}
