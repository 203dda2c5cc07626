/*
 * Defines the view identifiers of the agenda module as full paths, each formed once at type
 * initialization by prefixing a view name with ApplicationInfo.ApplicationViewFolder.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    internal class Views
    {
        /// <summary>
        /// Because these are static field initializers, each path captures the folder value at type
        /// initialization, and a later change to ApplicationInfo.ApplicationViewFolder is not
        /// reflected here.
        /// </summary>
        public static string MyAgendas = CreateViewString("MyAgendas");
        public static string MySubAgendas = CreateViewString("MySubAgendas");
        public static string HomecareActivitiesOverview = CreateViewString("HomecareActivitiesOverview");
        public static string HomecareActivitiesOverviewDetails = CreateViewString("HomecareActivitiesOverviewDetails");
        public static string HomecareAppointments = CreateViewString("HomecareAppointments");
        public static string HomecareAppointmentsV2 = CreateViewString("HomecareAppointmentsV2");
        public static string HomecareAppointmentsForHomecareActivitiesOverview = CreateViewString("HomecareAppointmentsForHomecareActivitiesOverview");
        public static string Route = CreateViewString("Route");
        public static string CancellationReasons = CreateViewString("CancellationReasons");
        public static string MyAppointments = CreateViewString("MyAppointments");
        public static string PatientWaitingListAppointments = CreateViewString("PatientWaitingListAppointments");
        public static string PatientAppointments = CreateViewString("PatientAppointments");
        /// <summary>
        /// Field names and view names differ in places. This field maps to PatientAppointments_V2,
        /// AppointmentSlotsV2 maps to AppointmentSlots_V2, IsolationIndication maps to
        /// IsolationIndicationList and DBC maps to BillingDBCLookup, so search by the string, not
        /// by the field name.
        /// </summary>
        public static string PatientAppointmentsV2 = CreateViewString("PatientAppointments_V2");
        public static string NonClientActivityBlueprints = CreateViewString("NonClientActivityBlueprints");
        public static string Contracts = CreateViewString("Contracts");
        public static string TimeSlot = CreateViewString("TimeSlot");
        public static string AppointmentCodes = CreateViewString("AppointmentCodes");
        public static string AppointmentSlots = CreateViewString("AppointmentSlots");
        public static string AppointmentSlotsV2 = CreateViewString("AppointmentSlots_V2");
        public static string ScheduleGroups = CreateViewString("ScheduleGroups");
        public static string SubagendaLocations = CreateViewString("SubagendaLocations");
        public static string AppointmentResources = CreateViewString("AppointmentResources");
        public static string PatientAppointmentAuthorization = CreateViewString("PatientAppointmentAuthorization");
        public static string IsolationIndication = CreateViewString("IsolationIndicationList");
        public static string PatientAppointmentTicket = CreateViewString("PatientAppointmentTicket");
        public static string DBC = CreateViewString("BillingDBCLookup");

        /// <summary>
        /// Plain concatenation with no separator inserted, so any separator must already end the
        /// folder value; the view name is appended unchanged.
        /// </summary>
        private static string CreateViewString(string viewName)
        {
            return ApplicationInfo.ApplicationViewFolder + viewName;
        }
    }
}
