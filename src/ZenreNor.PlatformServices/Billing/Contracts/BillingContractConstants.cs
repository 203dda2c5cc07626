namespace ZenreNor.PlatformServices.Billing.Contracts {
    /// <summary>
    /// Defines a collection of constants for use with the billing services.
    /// </summary>
    public static class BillingContractConstants {
        /// <summary>
        /// Defines a collection of constants pertaining to the Act class.
        /// </summary>
        public static class Act {
            /// <summary>
            /// The class ID of the Act class.
            /// </summary>
            public const string ClassId = "AMBULANT_VERRICHT";

            /// <summary>
            /// Defines a collection of constants pertaining to data templates.
            /// </summary>
            public static class DataTemplates {
                /// <summary>
                /// Data template containing all fields necessary for the billing service.
                /// </summary>
                public const string BillingAmbTemplate = "BillingAmbTemplate";
                /// <summary>
                /// Data template containing all fields necessary for the billing service. This includes cross disciplinary care fields.
                /// </summary>
                public const string BillingAmbTemplateV2 = "BillingAmbTemplateV2";
                /// <summary>
                /// Data template containing all fields necessary for the billing service. This includes timelog fields.
                /// </summary>
                public const string BillingAmbTemplateV3 = "BillingAmbTemplateV3";                
            }

            /// <summary>
            /// Defines a collection of constants pertaining to fields.
            /// </summary>
            public static class Fields {
                /// <summary>
                /// The patient number.
                /// </summary>
                public const string PatientNumber = "Patientnummer";
                /// <summary>
                /// The date of the act.
                /// </summary>
                public const string Date = "Datum";
                /// <summary>
                /// The location code.
                /// </summary>
                public const string LocationCode = "LocatieCode";
                /// <summary>
                /// The department code.
                /// </summary>
                public const string DepartmentCode = "TariefAfdelingCode";
                /// <summary>
                /// The executor code.
                /// </summary>
                public const string ExecutorCode = "UitvoerderCode";
                /// <summary>
                /// The executor name.
                /// </summary>
                public const string ExecutorName = "UitvoerderObject.naam.lijstnaam";
                /// <summary>
                /// The applicant code.
                /// </summary>
                public const string ApplicantCode = "AanvragerCode";
                /// <summary>
                /// The applicant name.
                /// </summary>
                public const string ApplicantName = "AanvrageraanvragerObject.naam.lijstnaam";
                /// <summary>
                /// The source code.
                /// </summary>
                public const string SourceCode = "BronCode";
                /// <summary>
                /// The action code of the invoice activity.
                /// </summary>
                public const string ActionCode = "EersteFaktuurSecVerrichting.Code";
                /// <summary>
                /// The number of the invoice activity.
                /// </summary>
                public const string Number = "EersteFaktuurSecVerrichting.Aantal";
                /// <summary>
                /// The description of the invoice activity.
                /// </summary>
                public const string Description = "EersteFaktuurSecVerrichting.FaktuurCodeOmschrijvingObject.Omschrijving";
                /// <summary>
                /// The ID of the invoice activity.
                /// </summary>
                public const string ID = "VerrichtingID";
                /// <summary>
                /// Manyref to the first invoice activity.
                /// </summary>
                public const string FirstInvoiceSecActivity = "EersteFaktuurSecVerrichting";
                /// <summary>
                /// Manyref to all invoice activities.
                /// </summary>
                public const string InvoicesSecActivity = "FaktuurSecVerrichtingen";                
            }

            /// <summary>
            /// Defines a collection of constants pertaining to views.
            /// </summary>
            public static class Views {
                /// <summary>
                /// Summary view containing all fields necessary for the billing service.
                /// </summary>
                public const string BillingAmbView = "BillingAmbView";
            }
        }

        /// <summary>
        /// Defines a collection of constants pertaining to the AdmittancePeriod class.
        /// </summary>
        public static class AdmittancePeriod {
            /// <summary>
            /// The class ID of the AdmittancePeriod class. AddActForAdmittancePeriod requires its
            /// admittancePeriodId to carry this class ID, so changing the string changes which
            /// references that operation accepts.
            /// </summary>
            public const string ClassId = "OPNAME_OPNMUT";
        }

        /// <summary>
        /// Defines a collection of constants pertaining to the Appointment class.
        /// </summary>
        public static class Appointment {
            /// <summary>
            /// The class ID of the Appointment class. AddActForAppointment checks its
            /// appointmentSlotId against this value, so the slot object and this constant must stay
            /// in step.
            /// </summary>
            public const string ClassId = "AGENDA_AFSPRAAKSLOT";
        }

        /// <summary>
        /// Defines a collection of constants pertaining to the DBC class.
        /// </summary>
        public static class DBC {

            /// <summary>
            /// The class ID of the DBC class.
            /// </summary>
            public const string ClassId = "EPISODE_DBCPER";

            /// <summary>
            /// Defines a collection of constants pertaining to views.
            /// </summary>
            public static class Views {
                /// <summary>
                /// View used to look up DBC activities. Contains method to set the lookup display value.
                /// </summary>
                public const string BillingDBCLookupTemplate = "BillingDBCLookup";

                /// <summary>
                /// Field names exposed by the BillingDBCLookup view. They are plain English names,
                /// unlike the class field paths elsewhere in this file, so they must match the
                /// view's own column names rather than the underlying class fields.
                /// </summary>
                public static class LookupViewFields {
                    /// <summary>
                    /// Name of the view column holding the DBC number.
                    /// </summary>
                    public const string DBCNumber = "DBCNumber";
                    /// <summary>
                    /// Name of the view column holding the short description of the DBC.
                    /// </summary>
                    public const string ShortDescription = "ShortDescription";
                    /// <summary>
                    /// Name of the view column filled by the view's method that sets the lookup
                    /// display value; clients read this column instead of composing the text
                    /// themselves.
                    /// </summary>
                    public const string LookupDisplayValue = "LookupDisplayValue";
                }
            }
        }

        /// <summary>
        /// Defines a collection of constants pertaining to the EmergencyRegistration class.
        /// </summary>
        public static class EmergencyRegistration {
            /// <summary>
            /// The class ID of the EmergencyRegistration class, checked against the
            /// emergencyRegistrationId of AddActForEmergencyRegistration.
            /// </summary>
            public const string ClassId = "SEH_SEHREG";
        }

        /// <summary>
        /// Defines a collection of constants pertaining to the HospitalLocation class.
        /// </summary>
        public static class HospitalLocation {
            /// <summary>
            /// The class ID of the HospitalLocation class. Every AddActFor operation that takes a
            /// fallbackLocationId validates it against this value.
            /// </summary>
            public const string ClassId = "CSZISLIB_LOCCODE";
        }

        /// <summary>
        /// Defines a collection of constants pertaining to the Invoices class.
        /// </summary>
        public static class Invoices {
            /// <summary>
            /// The class ID of the Invoices class.
            /// </summary>
            public const string ClassId = "FAKTUUR_NOTAS";

            /// <summary>
            /// Defines a collection of constants pertaining to data templates.
            /// </summary>
            public static class DataTemplates {
                /// <summary>
                /// The default data template of the Invoices class.
                /// </summary>
                public const string Default = "InvoicesTemplate";

                /// <summary>
                /// Data template containing fields for retrieving a full multimedia document hierarchy.
                /// </summary>
                public const string InvoiceWithMultimediaDocumentTemplate = "InvoiceWithMultimediaDocumentTemplate";
            }

            /// <summary>
            /// Defines a collection of constants pertaining to fields.
            /// </summary>
            public static class Fields {
                /// <summary>
                /// ManyRef to a collection of multimedia documents associated with the Invoices object.
                /// </summary>
                public const string MultimediaDocument = "MultimediaDocument";
            }
        }

        /// <summary>
        /// Defines a collection of constants pertaining to the Physician class.
        /// </summary>
        public static class Physician {
            /// <summary>
            /// The class ID of the Physician class. Applicant, executor and practitioner
            /// references, and the result of GetPhysicianFromCurrentAdmittance, are all typed with
            /// it, so one change here affects every one of those parameters.
            /// </summary>
            public const string ClassId = "CSZISLIB_ARTS";
        }

        /// <summary>
        /// Defines a collection of constants pertaining to the SurgerySchedule class.
        /// </summary>
        public static class SurgerySchedule {
            /// <summary>
            /// The class ID of the SurgerySchedule class, checked against the surgeryScheduleId of
            /// AddActForSurgerySchedule.
            /// </summary>
            public const string ClassId = "OK_OKINFO";
        }

        /// <summary>
        /// Defines a collection of constants pertaining to the TemplateGroup class.
        /// </summary>
        public static class TemplateGroup {
            /// <summary>
            /// The class ID of the TemplateGroup class.
            /// </summary>
            public const string ClassId = "AMBULANT_VERRSJGR";

            /// <summary>
            /// Defines a collection of constants pertaining to data templates.
            /// </summary>
            public static class DataTemplates {
                /// <summary>
                /// Data template containing all fields necessary for the billing service.
                /// </summary>
                public const string BillingTemplateGroupTemplate = "BillingTemplateGroupTemplate";
                /// <summary>
                /// Data template containing all fields necessary for the billing service. This includes cross disciplinary care fields.
                /// </summary>
                public const string BillingTemplateGroupTemplateV2 = "BillingTemplateGroupTemplateV2";
                /// <summary>
                /// Data template containing all fields necessary for the billing service. This includes timelog fields.
                /// </summary>
                public const string BillingTemplateGroupTemplateV3 = "BillingTemplateGroupTemplateV3";
            }

            /// <summary>
            /// Defines a collection of constants pertaining to fields.
            /// </summary>
            public static class Fields {
                /// <summary>
                /// The code of the template.
                /// </summary>
                public const string TemplateCode = "Sjablooncode";
                /// <summary>
                /// The group of the template group.
                /// </summary>
                public const string TemplateGroupCode = "Sjabloongroep";
            }

            /// <summary>
            /// Defines a collection of constants pertaining to views.
            /// </summary>
            public static class Views {
                /// <summary>
                /// Summary view containing all fields necessary for the billing service.
                /// </summary>
                public const string BillingTemplateGroupView = "BillingTemplateGroup";
            }
        }

        /// <summary>
        /// Defines a collection of constants pertaining to the TemplateItem class.
        /// </summary>
        public static class TemplateItem {
            /// <summary>
            /// The class ID of the TemplateItem class.
            /// </summary>
            public const string ClassId = "AMBULANT_VERRSITM";

            /// <summary>
            /// Defines a collection of constants pertaining to data templates.
            /// </summary>
            public static class DataTemplates {
                /// <summary>
                /// Data template containing all fields necessary for the billing service.
                /// </summary>
                public const string BillingTemplateItemTemplate = "BillingTemplateItemTemplate";
            }

            /// <summary>
            /// Defines a collection of constants pertaining to fields.
            /// </summary>
            public static class Fields {
                /// <summary>
                /// The item code.
                /// </summary>
                public const string Code = "Code";
                /// <summary>
                /// The code of the template.
                /// </summary>
                public const string TemplateCode = "Sjablooncode";
                /// <summary>
                /// The activity code.
                /// </summary>
                public const string ActionCode = "Verrichtingcode";
                /// <summary>
                /// The number of the activity.
                /// </summary>
                public const string Number = "Aantal";
                /// <summary>
                /// The department code.
                /// </summary>
                public const string DepartmentCode = "TariefafdelingCode";
                /// <summary>
                /// The order in which the template item should appear.
                /// </summary>
                public const string Order = "Volgorde";
                /// <summary>
                /// Boolean indicating whether the activity is a standard one. Standard activities are automatically added with the template group.
                /// </summary>
                public const string Standard = "Standaard";
                /// <summary>
                /// The code of the template group.
                /// </summary>
                public const string TemplateGroupCode = "Sjabloongroep";
                /// <summary>
                /// The description of the activity.
                /// </summary>
                public const string Description = "VerrichtingObject.Omschrijving";
            }

            /// <summary>
            /// Defines a collection of constants pertaining to views.
            /// </summary>
            public static class Views {
                /// <summary>
                /// Summary view containing all fields necessary for the billing service.
                /// </summary>
                public const string BillingTemplateItemView = "BillingTemplateItem";
            }
        }
    }
}
