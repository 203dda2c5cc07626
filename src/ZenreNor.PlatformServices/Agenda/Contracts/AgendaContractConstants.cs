/*
 * Holds string identifiers for an agenda module. For each kind of record it gives a class id, the
 * names of its data templates, the field names used for its values and, for some records, command
 * names. Every member is a public const string, so nothing is computed at run time and there is no
 * shared state or call order. C# copies const values into each assembly that references them, so
 * other assemblies only pick up a changed value after they are rebuilt. Many values differ from
 * their member names in language, case or form, so the value is what has to match.
 */
namespace ZenreNor.PlatformServices.Agenda.Contracts
{
    /// <summary>
    /// Defines the AgendaContractConstants.
    /// </summary>
    public static class AgendaContractConstants
    {
        /// <summary>
        /// Defines the Agenda and child classes
        /// </summary>
        public static class Agenda
        {
            /// <summary>
            /// defines the ClassID
            /// </summary>
            public const string ClassId = "AGENDA_AGENDA";

            /// <summary>
            /// Each template version is its own constant with its own value. A new version
            /// therefore goes beside the others, and editing an existing value would change what
            /// every referencing caller names. The suffix here is a lower-case v, and that casing
            /// is part of each value.
            /// </summary>
            public static class DataTemplates
            {
                public const string AgendaTemplate = "AgendaTemplate";
                public const string AgendaTemplate_v2 = "AgendaTemplate_v2";
                public const string AgendaTemplate_v3 = "AgendaTemplate_v3";
            }

            /// <summary>
            /// defines the fields
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Name of the agenda
                /// </summary>
                public const string Name = "Naam";

                /// <summary>
                /// Description of the agenda
                /// </summary>
                public const string Description = "Omschrijving";

                /// <summary>
                /// Id of the agenda
                /// </summary>
                public const string AgendaId = "AgendaID";

                /// <summary>
                /// Whether or not this agenda is obsolete
                /// </summary>
                public const string Obsolete = "Vervallen";
            }
        }

        /// <summary>
        /// Defines the CombiSearchResult and its children
        /// </summary>
        public static class AgendaCombiSearchResult
        {
            /// <summary>
            /// defines the ClassID
            /// </summary>
            public const string ClassId = "DYN_AGN_COMBSEARRES";

            /// <summary>
            /// This class holds a single template, and its value is the same text as the enclosing
            /// class name.
            /// </summary>
            public static class DataTemplates
            {
                public const string AgendaCombiSearchResult = "AgendaCombiSearchResult";
            }

            /// <summary>
            /// Two field names for the combined search result. The class id above does not start
            /// with AGENDA_ like most ids here, so code must not assume that prefix for every
            /// agenda record.
            /// </summary>
            public static class Fields
            {
                public const string FirstAppointments = "EersteAfspraken";
                public const string Combi = "Combi";
            }
        }

        /// <summary>
        /// Location record. LocationId maps to the field value Code rather than to a value ending
        /// in ID, so reading a location's id means reading Code.
        /// </summary>
        public static class AgendaLocation
        {
            public const string ClassId = "AGENDA_AGENLOC";

            /// <summary>
            /// defines the fields
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Has the same value as Agenda.Fields.Description and several other Description
                /// constants. Each is declared separately, so any one of them can change without
                /// affecting the rest.
                /// </summary>
                public const string Description = "Omschrijving";
                public const string LocationId = "Code";
            }
        }

        /// <summary>
        /// Period record with three separate fields. The single-letter codes declared in
        /// AgendaPeriodType are separate constants and are not referenced here.
        /// </summary>
        public static class AgendaPeriod
        {
            public const string ClassId = "AGENDA_TERMIJN";

            public static class Fields
            {
                /// <summary>
                /// PeriodType and PeriodTypeId are distinct fields. The second value is the first
                /// with ID appended, so a lookup on one never returns the other.
                /// </summary>
                public const string PeriodType = "TermijnType";
                public const string PeriodTypeId = "TermijnTypeID";
                public const string Amount = "Aantal";
            }
        }

        /// <summary>
        /// Defines the AgendaPeriodType and children
        /// </summary>
        public static class AgendaPeriodType
        {
            /// <summary>
            /// defines the clas id
            /// </summary>
            public const string ClassId = "AGENDA_TERMIJNTYPE";

            /// <summary>
            /// identifier for the minutes type 
            /// </summary>
            public const string MinutesTypeId = "N";

            /// <summary>
            /// identifier for the hours type 
            /// </summary>
            public const string HoursTypeId = "U";

            /// <summary>
            /// identifier for the days type 
            /// </summary>
            public const string DaysTypeId = "D";

            /// <summary>
            /// identifier for the weeks type 
            /// </summary>
            public const string WeeksTypeId = "W";

            /// <summary>
            /// identifier for the months type 
            /// </summary>
            public const string MonthsTypeId = "M";

            /// <summary>
            /// identifier for the years type 
            /// </summary>
            public const string YearsTypeId = "J";

            /// <summary>
            /// identifier for the business days type
            /// </summary>
            public const string BusinessDaysTypeId = "R";
        }

        /// <summary>
        /// The largest group. It holds the appointment's templates, fields and commands, plus
        /// WebSource, which sits directly in this class rather than in a nested one.
        /// </summary>
        public static class Appointment
        {
            public const string ClassId = "AGENDA_AFSPRAAK";

            /// <summary>
            /// Four families of template names, two of which run to V6 and V7. The suffix here is
            /// an upper-case V, unlike the lower-case v used for Agenda and SubAgenda templates.
            /// Since the casing is part of each value, the two styles are not interchangeable.
            /// </summary>
            public static class DataTemplates
            {
                public const string FirstAppointmentTemplate = "FirstAppointmentTemplate";
                public const string FirstAppointmentTemplate_V2 = "FirstAppointmentTemplate_V2";
                public const string FirstAppointmentTemplate_V3 = "FirstAppointmentTemplate_V3";
                public const string FirstAppointmentTemplate_V4 = "FirstAppointmentTemplate_V4";
                public const string FirstAppointmentTemplate_V5 = "FirstAppointmentTemplate_V5";
                public const string FirstAppointmentTemplate_V6 = "FirstAppointmentTemplate_V6";

                public const string AppointmentTemplate = "AppointmentTemplate";
                public const string AppointmentTemplate_V2 = "AppointmentTemplate_V2";
                public const string AppointmentTemplate_V3 = "AppointmentTemplate_V3";
                public const string AppointmentTemplate_V4 = "AppointmentTemplate_V4";
                public const string AppointmentTemplate_V5 = "AppointmentTemplate_V5";
                public const string AppointmentTemplate_V6 = "AppointmentTemplate_V6";
                public const string AppointmentTemplate_V7 = "AppointmentTemplate_V7";

                /// <summary>
                /// These two templates have no versioned siblings, unlike the families around them.
                /// </summary>
                public const string ExtendedAppointmentTemplate = "ExtendedAppointmentTemplate";
                public const string ModifyAppointmentTemplate = "ModifyAppointmentTemplate";

                /// <summary>
                /// HomecareActivitiesOverview declares a separate Default template. This family is
                /// kept under Appointment.
                /// </summary>
                public const string HomecareActivityTemplate = "HomecareActivityTemplate";
                public const string HomecareActivityTemplate_V2 = "HomecareActivityTemplate_V2";
            }

            /// <summary>
            /// Field names as stored for an appointment. Most values are not in English, so the
            /// member names only label them.
            /// </summary>
            public static class Fields
            {
                public const string Combination = "Combinatie";
                public const string AppointmentCode = "AfspraakCode";
                public const string Date = "Datum";
                public const string StartDateTime = "BeginDatumTijd";
                public const string StartDate = "BeginDatum";
                public const string StartTime = "BeginTijd";
                /// <summary>
                /// Completed and CompletedValue name two distinct fields. CompletedValue has the
                /// same value as AppointmentMutation.Fields.Completed, while Completed here has a
                /// longer value with Boolean appended.
                /// </summary>
                public const string Completed = "VoldaanBoolean";
                public const string CompletedValue = "Voldaan";
                public const string Source = "InvoerBron";
                public const string ArrivalTime = "Aankomsttijd";
                public const string DepartureTime = "Vertrektijd";
                /// <summary>
                /// Cancellation and relocation reasons are separate fields, just as
                /// AppointmentMutationReason keeps Cancellation and Modification as separate
                /// fields.
                /// </summary>
                public const string CancelReason = "RedenAnnulering";
                public const string ModificationReason = "RedenVerplaatsing";
                public const string AgendaId = "AgendaID";
                public const string WaitingListItem = "WachtLijstItem";
                public const string ConsultTypeId = "ConsultTypeId";
                public const string ContactTypeId = "ContactTypeId";
                public const string Authorized = "Geautoriseerd";
                /// <summary>
                /// Unlike the other values in this class, this value is two names joined by a dot.
                /// It must be used exactly as written, including the dot.
                /// </summary>
                public const string PatientAdress = "Adres.Adresregel";
                /// <summary>
                /// The value starts with two underscores and ends in a digit, so it does not share
                /// the form of its member name.
                /// </summary>
                public const string PatientPhoneNumber = "__Telefoon1";
                public const string Mutations = "Mutaties";
                public const string Meeting = "Meeting";
                /// <summary>
                /// The value is not the same text as the member name, so only the value should be
                /// matched against stored field names.
                /// </summary>
                public const string GroupAppointmentsAsConsultationSlots = "GroupAppointmentAsConsulationSlots";
                /// <summary>
                /// A field named DBC. The top-level DBC class further down has its own ClassId, and
                /// this field constant does not refer to it.
                /// </summary>
                public const string DBC = "DBC";
                public const string RequestingPhysician = "AanvragendArts";
                /// <summary>
                /// Has the same value as CombiAppointment.Fields.ReferralInformation. The two
                /// constants are independent, so changing one does not change the other.
                /// </summary>
                public const string ReferralInformation = "Verwijsinformatie";
            }

            /// <summary>
            /// Agenda appointment commands
            /// </summary>
            public static class Commands
            {
                /// <summary>
                /// Command ids are lower-case dotted strings. The delete command's value names
                /// cancelappointment, so a handler keyed on the value sees cancel rather than
                /// delete.
                /// </summary>
                public const string UpdateAppointmentCommand = "commands.agenda.updateappointment";
                public const string DeleteAppointmentCommand = "commands.agenda.cancelappointment";
                public const string ReportPresenceCommand = "commands.agenda.reportpresence";
                /// <summary>
                /// The nextappointment commands are distinct strings from their agenda
                /// counterparts, so matching one id never matches the other.
                /// </summary>
                public const string NextAppointmentReportPresenceCommand = "commands.nextappointment.reportpresence";
                public const string StartVideoConsultCommand = "commands.agenda.startvideoconsult";
                public const string NextAppointmentStartVideoConsultCommand = "commands.nextappointment.startvideoconsult";
            }

            // Value for field InvoerBron for appointments entered through the web
            public const string WebSource = "WEB";
        }

        /// <summary>
        /// Appointment code record with two fields. WithoutPatient and PatientInformation are
        /// separate fields.
        /// </summary>
        public static class AppointmentCode
        {
            public const string ClassId = "AGENDA_AFSPCODE";

            public static class Fields
            {
                public const string PatientInformation = "PatientInfo";
                public const string WithoutPatient = "ZonderPatient";
            }
        }

        /// <summary>
        /// Information record whose only field value is Info.
        /// </summary>
        public static class AppointmentInformation
        {
            public const string ClassId = "AGENDA_AGENINFO";

            public static class Fields
            {
                public const string Information = "Info";
            }
        }

        /// <summary>
        /// Mutation record. Its Completed value is the same string as
        /// Appointment.Fields.CompletedValue, not Appointment.Fields.Completed.
        /// </summary>
        public static class AppointmentMutation
        {
            public const string ClassId = "AGENDA_MUTATIE";

            public static class DataTemplates
            {
                public const string AppointmentMutationTemplate = "AppointmentMutationTemplate";
            }

            public static class Fields
            {
                public const string AppointmentNumber = "Afspraaknummer";
                public const string Completed = "Voldaan";
                public const string MutationByUser = "GemuteerdDoor";
                /// <summary>
                /// Date and time of a mutation are kept as two separate fields, not as one combined
                /// value.
                /// </summary>
                public const string MutationDate = "MutatieDatum";
                public const string MutationTime = "MutatieTijd";
                public const string PatientNumber = "Patientnummer";
            }
        }

        /// <summary>
        /// Three platform type values that are all distinct from one another. Both named platform
        /// codes are single upper-case letters, and as strings they compare by exact case.
        /// </summary>
        public static class AppointmentMutationPlatformType
        {
            public const string Default = "";
            public const string WebPortalOnly = "Z";
            public const string HiXOnly = "H";
        }

        public static class AppointmentMutationReason
        {
            public const string ClassId = "AGENDA_MUTATIEREDEN";

            /// <summary>
            /// Three template versions that share one base value. The suffix is a lower-case v,
            /// unlike the Appointment templates.
            /// </summary>
            public static class DataTemplates
            {
                public const string Default = "AppointmentMutationReasonTemplate";
                public const string Default_v2 = "AppointmentMutationReasonTemplate_v2";
                public const string Default_v3 = "AppointmentMutationReasonTemplate_v3";
            }

            public static class Fields
            {
                /// <summary>
                /// Cancellation and Modification are separate flag-like fields on the same reason
                /// record. Expired has the same value as the Obsolete fields of Agenda and
                /// SubAgenda.
                /// </summary>
                public const string Cancellation = "Annulering";
                public const string CategoryId = "CategorieID";
                public const string Description = "Omschrijving";
                public const string Modification = "Verplaatsing";
                public const string Expired = "Vervallen";

                /// <summary>
                /// The only field in this class whose value equals its member name.
                /// </summary>
                public const string PlatformCode = "PlatformCode";
            }
        }

        /// <summary>
        /// Category record referenced through CategoryId on AppointmentMutationReason. It declares
        /// only one field.
        /// </summary>
        public static class AppointmentMutationReasonCategory
        {
            public const string ClassId = "AGENDA_MUTREDENCAT";

            public static class DataTemplates
            {
                public const string Default = "AppointmentMutationReasonCategoryTemplate";
            }

            public static class Fields
            {
                public const string Description = "Omschrijving";
            }
        }

        /// <summary>
        /// Slot record. It names fields for the position type, sub agenda, appointment and patient.
        /// </summary>
        public static class AppointmentSlot
        {
            public const string ClassId = "AGENDA_AFSPRAAKSLOT";

            public static class DataTemplates
            {
                public const string ConsultationTemplate = "ConsultationTemplate";
                public const string CombiAppointmentsSlots = "CombiAppointmentsSlots";
            }

            /// <summary>
            /// Both Id values end in upper-case ID.
            /// </summary>
            public static class Fields
            {
                public const string PositionTypeId = "PositieTypeID";
                public const string PositionType = "PositieType";
                public const string SubAgenda = "Subagenda";
                /// <summary>
                /// The value reads Subagenda with a lower-case a, while
                /// SubAgenda.Fields.SubAgendaId uses an upper-case A. These are two different
                /// strings and cannot stand in for each other.
                /// </summary>
                public const string SubAgendaId = "SubagendaID";
                public const string Appointment = "Afspraak";
                public const string Patient = "Patient";
            }
        }

        /// <summary>
        /// Combined appointment record. It holds one command, four templates, many fields and a
        /// Constants class with one value.
        /// </summary>
        public static class CombiAppointment
        {
            public const string ClassId = "AGENDA_COMBINAT";

            public static class Commands
            {
                public const string PlanWaitingListItemCommand = "commands.agenda.planwaitinglist";
            }

            public static class DataTemplates
            {
                /// <summary>
                /// The waiting list template is grouped with the combi templates because it belongs
                /// to this record. Its name carries no version suffix.
                /// </summary>
                public const string WaitingListItemTemplate = "WaitingListItemTemplate";
                public const string CombiAppointmentTemplate = "CombiAppointmentTemplate";
                public const string CombiAppointmentTemplate_V2 = "CombiAppointmentTemplate_V2";
                public const string CombiAppointmentTemplate_V3 = "CombiAppointmentTemplate_V3";
            }

            public static class Fields
            {
                public const string Referral = "Verwijzing";
                public const string ReferralInformation = "Verwijsinformatie";
                /// <summary>
                /// A long compound value that differs entirely from its short member name. It must
                /// be copied exactly when used.
                /// </summary>
                public const string MainAppointment = "HoofdAfspraakVoorContextVerwijsVraag";
                public const string AgendaId = "AgendaID";
                public const string Agenda = "Agenda";
                public const string PlanDefinition = "PlanDefinitie";
                public const string PlanCombination = "PlanCombinatie";
                public const string Appointments = "Afspraken";
                public const string PlanStatusId = "PlanStatusId";
                public const string PlanTypeId = "PlanTypeId";
                /// <summary>
                /// The date and time limits come in pairs of separate fields. In the PlanFrom pair,
                /// the date value has a lower-case p and the time value an upper-case P, so each
                /// value has to be taken from its constant, not typed by hand.
                /// </summary>
                public const string LastWaitingListDate = "UitersteWachtlijstDatum";
                public const string PlanBeforeDate = "Uitersteplandatum";
                public const string PlanBeforeTime = "Uitersteplantijd";
                public const string PlanFromDate = "Minimaleplandatum";
                public const string PlanFromTime = "MinimalePlantijd";
                public const string DateRequested = "Datumgewenst";
                public const string TimeRequested = "TijdGewenst";
                public const string PlannableByPatientId = "PlannenDoorPatientId";
            }

            /// <summary>
            /// The only constant outside Fields, DataTemplates or Commands in this class.
            /// </summary>
            public static class Constants
            {
                /// <summary>
                /// Compared as the exact one-letter string J. Under ordinary string equality, a
                /// lower-case j or any other letter does not match.
                /// </summary>
                public const string PlannableByPatientYes = "J";
            }
        }

        /// <summary>
        /// ConsultTypes and ContactTypes have the same shape and the same field values, Code and
        /// Description. They differ only in their class ids and template names.
        /// </summary>
        public static class ConsultTypes
        {
            public const string ClassId = "AGENDA_CONSULTTYPE";

            public static class DataTemplates
            {
                public const string Default = "ConsultTypesTemplate";
            }

            public static class Fields
            {
                /// <summary>
                /// Code and Description are declared again in ContactTypes, PlanParameter and
                /// elsewhere. Each declaration stands alone.
                /// </summary>
                public const string Code = "Code";
                public const string Description = "Omschrijving";
            }
        }

        public static class ContactTypes
        {
            public const string ClassId = "AGENDA_CONTACTTYPE";

            public static class DataTemplates
            {
                public const string Default = "ContactTypesTemplate";
            }

            public static class Fields
            {
                public const string Code = "Code";
                public const string Description = "Omschrijving";
            }
        }

        /// <summary>
        /// Only a class id, with an EPISODE_ prefix rather than AGENDA_. It has no fields or
        /// templates here.
        /// </summary>
        public static class DBC
        {
            public const string ClassId = "EPISODE_DBCPER";
        }

        /// <summary>
        /// Overview of homecare activities. Its field values are in English and equal their member
        /// names, unlike Appointment's Date and StartTime.
        /// </summary>
        public static class HomecareActivitiesOverview
        {
            public const string ClassId = "AGENDA_HCACTOVERVIEW";

            public static class DataTemplates
            {
                public const string Default = "HomecareActivitiesOverviewTemplate";
                /// <summary>
                /// RouteTemplate is the only template here without the class name in its value.
                /// </summary>
                public const string RouteTemplate = "RouteTemplate";
            }

            public static class Fields
            {
                public const string Date = "Date";
                public const string StartTime = "StartTime";
            }
        }

        /// <summary>
        /// Meeting record with a ROUTEER_ class id prefix. All its field values equal their member
        /// names.
        /// </summary>
        public static class Meeting
        {
            public const string ClassId = "ROUTEER_MEETING";

            public static class Fields
            {
                public const string MeetingId = "MeetingId";
                public const string StartDateTime = "StartDateTime";
                public const string LinkedObject = "LinkedObject";
                /// <summary>
                /// ConversationUrl and OnlineMeetingUri are two distinct fields, one ending Url and
                /// the other Uri.
                /// </summary>
                public const string ConversationUrl = "ConversationUrl";
                public const string OnlineMeetingUri = "OnlineMeetingUri";
                public const string StateIcon = "StateIcon";
                public const string MeetingDescription = "MeetingDescription";
                public const string MeetingSubject = "MeetingSubject";
                public const string MeetingAccesLevel = "MeetingAccesLevel";
                public const string MeetingLeader = "MeetingLeader";
            }
        }

        /// <summary>
        /// The constant's name carries a NOTIFICATION_ prefix that its value lacks.
        /// </summary>
        public static class Notifications
        {
            public const string NOTIFICATION_AGENDA_APPOINTMENT = "AGENDA_APPOINTMENT";
        }

        /// <summary>
        /// Order record with a single field, whose value is a different word from the member name.
        /// </summary>
        public static class Order
        {
            public const string ClassId = "ORDERCOM_ORDER";

            public static class Fields
            {
                public const string FunctionRequest = "Radiologieaanvraag";
            }
        }

        /// <summary>
        /// Only a class id, with a prefix unlike the agenda ids.
        /// </summary>
        public static class Physician
        {
            public const string ClassId = "CSZISLIB_ARTS";
        }

        /// <summary>
        /// Plan definition record. CombiAppointment and ReferralDefinition both have a
        /// PlanDefinition field with the same value.
        /// </summary>
        public static class PlanDefinition
        {
            public const string ClassId = "AGENDA_PLANDEF";

            public static class DataTemplates
            {
                public const string Default = "AppointmentPlanDefinitionTemplate";
            }

            public static class Fields
            {
                /// <summary>
                /// The value is written as one lower-case word, while the PlanParameter class is
                /// declared separately below.
                /// </summary>
                public const string PlanParameters = "Planparameters";
                /// <summary>
                /// The search period start and end are two separate fields.
                /// </summary>
                public const string SearchPeriodStart = "ZoekPeriodeStart";
                public const string SearchPeriodEnd = "ZoekPeriodeEind";
            }
        }

        /// <summary>
        /// Plan parameter record. TimeSlotStart and TimeSlotEnd are separate fields, and Code has
        /// the same value as other Code fields.
        /// </summary>
        public static class PlanParameter
        {
            public const string ClassId = "AGENDA_PLANPARAM";

            public static class Fields
            {
                public const string TimeSlotStart = "TijdslotBegin";
                public const string TimeSlotEnd = "TijdslotEind";
                public const string DesiredOn = "GewenstOp";
                public const string Code = "Code";
            }
        }

        /// <summary>
        /// Only a class id, with an RP_ prefix. The class name itself is written Planobject.
        /// </summary>
        public static class Planobject
        {
            public const string ClassId = "RP_PLANOBJECT";
        }

        /// <summary>
        /// Referral record. MakeAppointmentCommand is its single command.
        /// </summary>
        public static class Referral
        {
            public const string ClassId = "WEBAGEN_VERWIJS";

            public static class Commands
            {
                public const string MakeAppointmentCommand = "commands.agenda.makeappointment";
            }

            public static class Fields
            {
                public const string ReferralDefinition = "VerwijsVraag";
                public const string ReferralDefinitionId = "VerwijsVraagID";
                /// <summary>
                /// Start and end of the planning window are separate fields. Their values end in
                /// Datum even though the member names say DateTime.
                /// </summary>
                public const string PlanStartDateTime = "PlannenVanafDatum";
                public const string PlanEndDateTime = "PlannenTotDatum";
                public const string StatusId = "VerwijsStatusID";
                public const string Plannable = "Planbaar";
                public const string Status = "VerwijsStatus";
                public const string ReferralDate = "VerwijsDatum";
                public const string ReferralText = "VerwijsText";
                /// <summary>
                /// These two field values are in English and equal their member names, unlike the
                /// other fields of this class.
                /// </summary>
                public const string MinimalPlanFromDate = "MinimalPlanFromDate";
                public const string MaximumPlanUntilDate = "MaximumPlanUntilDate";
            }

            public static class DataTemplates
            {
                /// <summary>
                /// Referral templates use an upper-case _V2 suffix, matching the Appointment style.
                /// </summary>
                public const string ReferralTemplate = "ReferralTemplate";
                public const string ReferralTemplate_V2 = "ReferralTemplate_V2";
            }
        }

        /// <summary>
        /// Links to a referral through two fields. Referral has the same value as
        /// CombiAppointment.Fields.Referral.
        /// </summary>
        public static class ReferralConnection
        {
            public const string ClassId = "WEBAGEN_VRWKOPP";

            public static class Fields
            {
                public const string Referral = "Verwijzing";
                public const string ReferralId = "VerwijzingId";
            }
        }

        /// <summary>
        /// Referral definition record with three commands, many fields and two templates.
        /// </summary>
        public static class ReferralDefinition
        {
            public const string ClassId = "WEBAGEN_AGVRWVRG";

            public static class Commands
            {
                /// <summary>
                /// Three distinct command ids. The PlanAppointment value names
                /// planreferraldefinition, so the member name and the id differ.
                /// </summary>
                public const string ShowReferralDefinitionCommand = "commands.agenda.showreferraldefinition";
                public const string PlanAppointment = "commands.agenda.planreferraldefinition";
                public const string ReferPatient = "commands.agenda.refer";
            }

            public static class Fields
            {
                public const string ExtraInfo = "ExtraInfo";
                public const string Text = "Tekst";
                public const string Resources = "Resources";
                /// <summary>
                /// The plan start and end offsets each come with a separate Code field, so each
                /// offset is stored as two values.
                /// </summary>
                public const string PlanStartOffset = "PlannenVanaf";
                public const string PlanStartOffsetId = "PlannenVanafCode";
                public const string PlanEndOffset = "PlannenTot";
                public const string PlanEndOffsetId = "PlannenTotCode";
                public const string PlanDefinition = "PlanDefinitie";
                public const string LimitedEditable = "BeperktWijzigbaar";
                public const string LocationSelectionEnabled = "LocatieKeuze";
                public const string SubAgendaSelectionEnabled = "SubAgendaKeuze";
                /// <summary>
                /// The value is just Notification, without the Template suffix used in the member
                /// name.
                /// </summary>
                public const string NotificationTemplate = "Notification";
                public const string Description = "Omschrijving";
                public const string Plannable = "Planbaar";
                public const string StartableQuestionnaire = "VragenLijstObjectKoppeling";
                public const string ReferrerFormDefinition = "Verwijsformulier";
                /// <summary>
                /// The type and type-id values are not simply one stem with ID added; they differ
                /// by one letter. Each must be used as written.
                /// </summary>
                public const string ReferralDefinitionType = "VerwijstType";
                public const string ReferralDefinitionTypeId = "VerwijsTypeID";
                public const string PlannableByPhysician = "PlanbaarArts";
                public const string ReferralableByPhysician = "VerwijsbaarZorgverlener";
            }

            public static class DataTemplates
            {
                /// <summary>
                /// The v2 value has no underscore, unlike the member name, so lookups must use this
                /// constant's value.
                /// </summary>
                public const string ReferralDefinitionTemplate = "ReferralDefinitionTemplate";
                public const string ReferralDefinitionTemplate_v2 = "ReferralDefinitionTemplate2";
            }
        }

        /// <summary>
        /// Category of referral definitions. Active is a field found only in this class.
        /// </summary>
        public static class ReferralDefinitionCategory
        {
            public const string ClassId = "WEBAGEN_AGVRWCAT";

            public static class Fields
            {
                public const string ExtraInfo = "ExtraInfo";
                public const string Text = "Tekst";
                public const string Active = "Actief";
            }

            public static class DataTemplates
            {
                /// <summary>
                /// The v2 value again drops the underscore and the v.
                /// </summary>
                public const string ReferralCategoryTemplate = "ReferralCategoryTemplate";
                public const string ReferralCategoryTemplate_v2 = "ReferralCategoryTemplate2";
            }
        }

        /// <summary>
        /// Only a class id. ReferralDefinition.Fields.Resources is a separate field name.
        /// </summary>
        public static class ReferralDefinitionResources
        {
            public const string ClassId = "WEBAGEN_AGVRWRES";
        }

        /// <summary>
        /// Type of referral definition. Category links it to a category, and OrderNumber is a
        /// separate field.
        /// </summary>
        public static class ReferralDefinitionType
        {
            public const string ClassId = "WEBAGEN_AGVRWTYP";

            public static class Fields
            {
                public const string ExtraInfo = "ExtraInfo";
                public const string Text = "Tekst";
                public const string OrderNumber = "Volgnummer";
                public const string Category = "VerwijsCategorie";
            }

            public static class DataTemplates
            {
                /// <summary>
                /// Same pattern as the category templates: the v2 value is the base value with a 2
                /// appended.
                /// </summary>
                public const string ReferralTypeTemplate = "ReferralTypeTemplate";
                public const string ReferralTypeTemplate_v2 = "ReferralTypeTemplate2";
            }
        }

        /// <summary>
        /// Defines the SubAgenda and child classes
        /// </summary>
        public static class SubAgenda
        {
            /// <summary>
            /// defines the class Id
            /// </summary>
            public const string ClassId = "AGENDA_SUBAGEND";

            /// <summary>
            /// Sub agenda templates use the lower-case v suffix, like the Agenda templates.
            /// </summary>
            public static class DataTemplates
            {
                public const string SubAgendaTemplate = "SubAgendaTemplate";
                public const string SubAgendaTemplate_v2 = "SubAgendaTemplate_v2";
                public const string SubAgendaTemplate_v3 = "SubAgendaTemplate_v3";
            }

            /// <summary>
            /// defines the fields
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Name of the sub agenda
                /// </summary>
                public const string Name = "Naam";

                /// <summary>
                /// Description of the sub agenda
                /// </summary>
                public const string Description = "Omschrijving";

                /// <summary>
                /// Id of the sub agenda
                /// </summary>
                public const string SubAgendaId = "SubAgendaID";

                /// <summary>
                /// Agenda and AgendaId are separate fields. AgendaId has the same value as
                /// Agenda.Fields.AgendaId, with an upper-case ID.
                /// </summary>
                public const string Agenda = "Agenda";

                /// <summary>
                /// Declared independently of Agenda.Fields.AgendaId, so changing one does not
                /// change the other.
                /// </summary>
                public const string AgendaId = "AgendaID";

                /// <summary>
                /// Whether or not this sub agenda is obsolete
                /// </summary>
                public const string Obsolete = "Vervallen";
            }
        }
    }
}
