using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.OR
{
    public static class ORConstants
    {
        /// <summary>
        /// Every view name is prefixed with the application view folder, so names stay unique per
        /// application.
        /// </summary>
        public static class Views
        {
            /// <summary>
            /// View name for the filter view of the specialist option
            /// </summary>
            public static readonly string SpecialistForSurgeryScheduleFilterView = $@"{ApplicationInfo.ApplicationViewFolder}SpecialistForSurgeryScheduleFilter";

            /// <summary>
            /// View name for the filter view of the specialism option
            /// </summary>
            public static readonly string SpecialismForSurgeryScheduleFilterView = $@"{ApplicationInfo.ApplicationViewFolder}SpecialismForSurgeryScheduleFilter";

            /// <summary>
            /// View name for the filter view of the hospital location option
            /// </summary>
            public static readonly string HospitalLocationForSurgeryScheduleFilterView = $@"{ApplicationInfo.ApplicationViewFolder}HospitalLocationForSurgeryScheduleFilter";

            /// <summary>
            /// View name for the surgery schedule view
            /// </summary>
            public static readonly string SurgeryScheduleView = $@"{ApplicationInfo.ApplicationViewFolder}SurgerySchedule";

            /// <summary>
            /// View name for the filter view of the multiselect option of operatingRoomLocations
            /// </summary>
            public static readonly string OperatingRoomLocationView = $@"{ApplicationInfo.ApplicationViewFolder}OperatingRoomLocation";
        }

        /// <summary>
        /// Contains properties related to the surgeryschedule filter
        /// </summary>
        public static class SurgeryScheduleFilter
        {
            /// <summary>
            /// Id for the persisted chosen specialist
            /// </summary>
            public const string PersistedSpecialist = "ORSurgeryScheduleFilter_Specialist";

            /// <summary>
            /// Id for the persisted chosen specialism
            /// </summary>
            public const string PersistedSpecialism = "ORSurgeryScheduleFilter_Specialism";

            /// <summary>
            /// Id for the persisted chosen hospital location
            /// </summary>
            public const string PersistedHospitalLocation = "ORSurgeryScheduleFilter_HospitalLocation";

            /// <summary>
            /// Id for the persisted chosen operating room locations
            /// </summary>
            public const string PersistedOperatingRoomLocations = "ORSurgeryScheduleFilter_OperatingRoomLocations";

            /// <summary>
            /// Date of the filtered surgeryschedule
            /// </summary>
            public const string Date = nameof(Date);
        }
    }
}
