namespace ZenreNor.Mobile.Modules.Agenda.Constants
{
    /// <summary>
    /// Contains the consts for the datatemplates of modui's, the consts are the same name as the datatemplates on the BE
    /// </summary>
    internal class DataTemplates
    {
        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak'
        /// </summary>
        public const string HomecareDatatemplate = "HomecareAppointmentTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak 2'
        /// </summary>
        public const string HomecareDatatemplateV2 = "HomecareAppointmentTemplate_V2";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak 3'
        /// </summary>
        public const string HomecareDatatemplateV3 = "HomecareAppointmentTemplate_V3";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak 4'
        /// </summary>
        public const string HomecareDatatemplateV4 = "HomecareAppointmentTemplate_V4";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak 5'
        /// </summary>
        public const string HomecareDatatemplateV5 = "HomecareAppointmentTemplate_V5";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak 6'
        /// </summary>
        public const string HomecareDatatemplateV6 = "HomecareAppointmentTemplate_V6";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak 7'
        /// </summary>
        public const string HomecareDatatemplateV7 = "HomecareAppointmentTemplate_V7";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak 7.5'
        /// </summary>
        public const string HomecareDatatemplateV7_5 = "HomecareAppointmentTemplate_V7_5";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak 8'
        /// </summary>
        public const string HomecareDatatemplateV8 = "HomecareAppointmentTemplate_V8";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Agenda mutatiereden'
        /// </summary>
        public const string AgendaMutationTemplate = "AppointmentMutationReasonTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Consult'
        /// </summary>
        public const string ConsultationTemplate = "ConsultationTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Consult'
        /// </summary>
        public const string ConsultationTemplateV2 = "ConsultationTemplate_V2";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Consult'
        /// </summary>
        public const string ConsultationTemplateV3 = "ConsultationTemplate_V3";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Consult'
        /// </summary>
        public const string ConsultationTemplateV4 = "ConsultationTemplate_V4";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Consult'
        /// </summary>
        public const string ConsultationTemplateV5 = "ConsultationTemplate_V5";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Consult'
        /// </summary>
        public const string ConsultationTemplateV6 = "ConsultationTemplate_V6";

        /// <summary>
        /// Datatemplate 'Thuiszorg appointment create aanmaakmodule'
        /// </summary>
        public const string HomecareCreateMutationBuilderCustomTemplate = "Custom";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Subagenda'
        /// </summary>
        public const string SubAgendaTemplate = "SubAgendaTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak Overzicht'
        /// </summary>
        public const string HomecareActivitiesOverviewTemplate = "HomecareActivitiesOverviewTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak Overzicht Details'
        /// </summary>
        public const string HomecareActivitiesOverviewDetailsTemplate = "HomecareActivitiesOverviewDetailsTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak'
        /// </summary>
        public const string HomecareActivityTemplate = "HomecareActivityTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Thuiszorgafspraak'
        /// </summary>
        public const string HomecareActivityTemplate_V2 = "HomecareActivityTemplate_V2";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Route'
        /// </summary>
        public const string RouteTemplate = "RouteTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Afspraakslot'
        /// </summary>
        public const string AppointmentSlotTemplate = "AppointmentSlotTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Wachtlijstafspraak'
        /// </summary>
        public const string PatientWaitingListAppointmentTemplate = "PatientWaitingListAppointmentTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Agenda'
        /// </summary>
        public const string AgendaTemplate = "AgendaTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Tijdslot'
        /// </summary>
        public const string TimeSlotTemplate = "TimeSlotTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Patiëntgeoriënteerde Afspraak'
        /// </summary>
        public const string PatientAppointmentTemplate = "PatientAppointmentTemplate";

        /// <summary>
        /// Datatemplate for non-client activity blueprints
        /// </summary>
        public const string NonClientActivityBlueprintTemplate = "NonClientActivityBlueprintTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Patiëntgeoriënteerde Afspraak V2'
        /// </summary>
        public const string PatientAppointmentTemplate_V2 = "PatientAppointmentTemplate_V2";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Patiëntgeoriënteerde Afspraak V3'
        /// </summary>
        public const string PatientAppointmentTemplate_V3 = "PatientAppointmentTemplate_V3";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Autorisatie resource afspraak'
        /// </summary>
        public const string ResourceAppointmentAuthorizationTemplate = "ResourceAppointmentAuthorizationTemplate";

        /// <summary>
        /// Datatemplate 'Datasoortsjabloon Autorisatie patiënt afspraak'
        /// </summary>
        public const string PatientAppointmentAuthorizationTemplate = "PatientAppointmentAuthorizationTemplate";

        /// <summary>
        /// Datatemplate 'Afspraak aanmaken factory'
        /// </summary>
        public const string AppointmentTemplate = "AppointmentTemplate";

        /// <summary>
        /// Datatemplate 'Patient afspraak Ticket'
        /// </summary>
        public const string PatientAppointmentTicketTemplate = "PatientAppointmentTicketTemplate";

        /// <summary>
        /// An array containing all the supported DataTemplates for <see cref="Controllers.PatientAppointmentsController.PatientAppointmentsTabView"/>
        /// ordered from latest to oldest.
        /// </summary>
        public static string[] PatientAppointmentsTemplateVersioning = new string[] { PatientAppointmentTemplate_V3, PatientAppointmentTemplate_V2, PatientAppointmentTemplate };

        /// <summary>
        /// An array containing all the supported DataTemplates for <see cref="ConsultationTemplate"/>
        /// ordered from latest to oldest.
        /// </summary>
        public static string[] ConsultationTemplateVersioning = new string[] { ConsultationTemplateV6, ConsultationTemplateV5, ConsultationTemplateV4, ConsultationTemplateV3, ConsultationTemplateV2 };

        /// <summary>
        /// An array containing all the supported DataTemplates for <see cref="HomecareAppointmentProxy"/>
        /// ordered from latest to oldest.
        /// </summary>
        public static string[] HomecareTemplateVersioning = new string[] { HomecareActivitiesOverviewDetailsTemplate, HomecareDatatemplateV8, HomecareDatatemplateV7_5, HomecareDatatemplateV7, HomecareCreateMutationBuilderCustomTemplate, HomecareDatatemplateV6, HomecareDatatemplateV5, HomecareDatatemplateV4, HomecareDatatemplateV3, HomecareDatatemplateV2 };

        /// <summary>
        /// Datatemplate 'Patient afspraken in groep'
        /// </summary>
        public const string PatientAppointmentsInGroupTemplate = "PatientAppointmentsInGroupTemplate";

        /// <summary>
        /// Datatemplate 'Arts'
        /// </summary>
        public const string PhysicianTemplate = "PhysicianTemplate";
    }
}
