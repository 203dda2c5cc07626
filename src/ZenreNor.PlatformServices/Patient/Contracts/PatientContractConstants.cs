using System.Collections.Generic;

namespace ZenreNor.PlatformServices.Patient.Contracts
{
    /// <summary>
    /// A collection of constants describing the functionality of Patient.
    /// </summary>
    public static class PatientContractConstants
    {
        /// <summary>
        /// Represents the alternative address of a <see cref="Patient"/>.
        /// </summary>
        public static class AlternativeAddress
        {
            /// <summary>
            /// The Class Id for the alternative address.
            /// </summary>
            public const string ClassId = "CSZISLIB_AFWADRES";

            /// <summary>
            /// Contains all data templates that are applicable to the the alternative address.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The default template for the alternative address.
                /// </summary>
                public const string Default = "AlternativeAddressTemplate";
            }

            /// <summary>
            /// The fields relating to the alternative address.
            /// </summary>
            public static class Fields
            {

                /// <summary>
                /// The alternative address.
                /// </summary>
                public const string Address = "__Adres";

                /// <summary>
                /// The house number of the alternative address.
                /// </summary>
                public const string HouseNumber = "__Huisnummer";

                /// <summary>
                /// The postcode of the alternative address.
                /// </summary>
                public const string PostCode = "__Postcode";

                /// <summary>
                /// The location of the alternative address.
                /// </summary>
                public const string Location = "__Woonplaats";

                /// <summary>
                /// The correspondence address (list order of <see cref="Client"/>) of an <see cref="Patient"/>'s alternative address (<see cref="AlternativeAddress"/>).
                /// </summary>
                public const string CorrespondenceAddress = "Correspondentieadres";

                /// <summary>
                /// The correspondence addresses of an <see cref="AlternativeAddress"/>'s correspondence addresses (list of <see cref="Client"/>).
                /// </summary>
                public const string CorrespondenceAddresses = "Correspondentieadressen";

                /// <summary>
                /// The table alias of the alternative address.
                /// </summary>
                public const string TableAlias = "TabelAlias";

                /// <summary>
                /// The object Id of the's <see cref="Patient"/>'s alternative address.
                /// </summary>
                public const string ObjectId = "ObjectId";

                /// <summary>
                /// The person/department alternative address is intended for.
                /// </summary>
                public const string ToTheAttentionOf = "TerAttentieVan";

                /// <summary>
                /// The begin date from which the alternative address is valid.
                /// </summary>
                public const string BeginDate = "Begindatum";

                /// <summary>
                /// The end date after which the alternative address is not valid anymore.
                /// </summary>
                public const string EndDate = "Einddatum";
            }
        }

        /// <summary>
        /// Contains the identifiers for the alternative address type.
        /// </summary>
        public static class AlternativeAddressType
        {
            /// <summary>
            /// The class Id for an alternative address type.
            /// </summary>
            public const string ClassId = "CSZISLIB_AFWATYPE";

            /// <summary>
            /// Contains all data templates that are applicable to the the alternative address type.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The default template for the alternative address type.
                /// </summary>
                public const string Default = "AlternativeAddressTypeTemplate";
            }
        }

        /// <summary>
        /// Contains the identifiers for the gender of a <see cref="Patient"/> and/or <see cref="Client"/>.
        /// </summary>
        public static class Gender
        {
            /// <summary>
            /// The Class Id for the patient gender logic.
            /// </summary>
            public const string ClassId = "ZISLIB_GESLACHTLOGIC";

            /// <summary>
            /// Contains all data templates that are applicable to the gender.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The default data template for the gender.
                /// </summary>
                public const string Default = "GenderTemplate";
            }

            /// <summary>
            /// The fields relating to the gender.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The code of the patient gender logic.
                /// </summary>
                public const string Code = "Code";

                /// <summary>
                /// The description of the patient gender logic.
                /// </summary>
                public const string Description = "Omschrijving";

                /// <summary>
                /// The icon of the patient gender logic.
                /// </summary>
                public const string Icon = "Icoon";
            }
        }

        /// <summary>
        /// Contains the identifiers for the insurance of a <see cref="Patient"/>.
        /// </summary>
        public static class Insurance
        {
            /// <summary>
            /// The Class Id for the insurance.
            /// </summary>
            public const string ClassId = "PATIENT_PATVERZ";
        }

        /// <summary>
        /// Contains the identifiers for a <see cref="Patient"/>.
        /// </summary>
        public static class Patient
        {
            /// <summary>
            /// The Class Id for a patient.
            /// </summary>
            public const string ClassId = "PATIENT_PATIENT";

            /// <summary>
            /// The constants that identify the commands related to a patient.
            /// </summary>
            public static class Commands
            {
                /// <summary>
                /// The command to select a patient from the result of a patient search.
                /// </summary>
                public const string SelectPatientCommand = "commands.patient.searchpatient.selectpatient";

                /// <summary>
                /// The command to select a recent patient.
                /// </summary>
                public const string SelectRecentPatientCommand = "commands.patient.recentpatient.selectpatient";

                /// <summary>
                /// The command to save a patient.
                /// </summary>
                public const string SavePatientCommand = "commands.patient.savepatient";

                /// <summary>
                /// The command to save (a possibly modified) patient.
                /// </summary>
                public const string UpdatePatientCommand = "commands.patient.updatepatient";
                /// <summary>
                /// The command to save (a possibly modified, based on municipal administration) patient.
                /// </summary>
                public const string UpdatePatientInformationMunicipalAdministrationCommand = "commands.patient.updatepatientinformationbasedonmunicipaladministration.save";

                /// <summary>
                /// The command to save (a possibly modified, based on vecozo) patient.
                /// </summary>
                public const string UpdatePatientInsuranceBasedOnVecozoCommand = "commands.patient.updatepatientinsurancebasedonvecozo.update";
                /// <summary>
                /// The command to update the general practitioner
                /// </summary>
                public const string UpdateGeneralPractitionerCommand = "commands.patient.generalpractitioner.updategeneralpractitioner";
                /// <summary>
                /// The command to update the (family) dentist for the current patient.
                /// </summary>
                public const string UpdateDentistCommand = "commands.patient.dentist.updatedentist";
                /// <summary>
                /// The command to update the pharmacy for the current patient.
                /// </summary>
                public const string UpdatePharmacyCommand = "commands.patient.pharmacy.updatepharmacy";
                /// <summary>
                /// The command to retrieve the necessary data to register a patient.
                /// </summary>
                public const string RetrieveDataForRegisterPatientSaveCommand = "commands.registernewpatient.register.save";
            }

            /// <summary>
            /// The fields relating to the current insurance of a patient.
            /// </summary>
            public static class CurrentInsurance
            {
                /// <summary>
                /// The fields available for the current insurance.
                /// </summary>
                public static class Fields
                {
                    /// <summary>
                    /// The main insurance (<see cref="MainInsurance.Fields"/>).
                    /// </summary>
                    public const string MainInsurance = "Hoofdverzekering";
                    /// <summary>
                    /// The start date of the current insurance.
                    /// </summary>
                    public const string StartDate = "Begindatum";
                }

                /// <summary>
                /// The fields relating to the main insurance.
                /// </summary>
                public static class MainInsurance {
                    /// <summary>
                    /// The fields relating to the insurance company.
                    /// </summary>
                    public static class Company
                    {
                        /// <summary>
                        /// The fields available for the insurance company.
                        /// </summary>
                        public static class Fields
                        {
                            /// <summary>
                            /// The address of the insurance company.
                            /// </summary>
                            public const string Address = "__Adres";
                            /// <summary>
                            /// The house number of the insurance company.
                            /// </summary>
                            public const string HouseNumber = "__Huisnummer";
                            /// <summary>
                            /// The postcode of the insurance company.
                            /// </summary>
                            public const string PostCode = "__Postcode";
                            /// <summary>
                            /// The location of the insurance company.
                            /// </summary>
                            public const string Location = "__Woonplaats";
                        }
                    }

                    /// <summary>
                    /// The fields available for the main insurance.
                    /// </summary>
                    public static class Fields
                    {
                        /// <summary>
                        /// The insurance company.
                        /// </summary>
                        public const string Company = "Maatschappij";
                        /// <summary>
                        /// The insurance company's policy number.
                        /// </summary>
                        public const string PolisNumber = "Polisnummer";
                    }
                }
            }

            /// <summary>
            /// Contains all data templates that are applicable to the patient.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The patient insurance template.
                /// </summary>
                public const string PatientInsuranceTemplate = "PatientInsuranceTemplate";

                /// <summary>
                /// The patient email template.
                /// </summary>
                public const string PatientEmailTemplate = "PatientEmailTemplate";

                /// <summary>
                /// The patient mobile template.
                /// </summary>
                public const string PatientMobileTemplate = "PatientMobileTemplate";

                /// <summary>
                /// The data template of the general practitioner.
                /// </summary>
                public const string GeneralPractitioner = "GeneralPractitioner";

                /// <summary>
                /// The data template of the patient data via municipal administration, facilitated with bsn.
                /// </summary>
                public const string PatientDataMunicipalAdministrationTemplate = "PatientDataMunicipalAdministrationTemplate";

                /// <summary>
                /// The data template of the general practitioner version 2.0.
                /// </summary>
                public const string GeneralPractitioner_V2 = "GeneralPractitioner_V2";

                /// <summary>
                /// The data template of the family dentist.
                /// </summary>
                public const string DentistTemplate = "DentistTemplate";

                /// <summary>
                /// The default patient template.
                /// </summary>
                public const string Default = "PatientTemplate";
            }

            /// <summary>
            /// The fields relating to a patient.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The patient number of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string PatientNumber = "Patientnummer";
                /// <summary>
                /// The actual patient number meaning the actual current patient number.
                /// </summary>
                public const string CurrentPatientNumberField = "ActueelPatientNummer";

                /// <summary>
                /// The initials of a patient ((list order of <see cref="Client"/>)).
                /// </summary>
                public const string Initials = "__Voorletters";

                /// <summary>
                /// The first name of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string FirstName = "Voornaam";

                /// <summary>
                /// The own name of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string OwnName = "Eigennaam";
                /// <summary>
                /// The own name of a patient (list order of the name of the patient)
                /// </summary>
                public const string OwnNameField = "__Eigennaam";
                /// <summary>
                /// The own name prefix of a patient (list order of the name of the patient).
                /// </summary>
                public const string PrefixOwnNameField = "__VoorvoegselEigennaam";

                /// <summary>
                /// The name of the patient.
                /// </summary>
                public const string Name = "Naam";

                /// <summary>
                /// The maiden name of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string MaidenName = "__Meisjesnaam";

                /// <summary>
                /// The surname of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string Surname = "__Achternaam";
                /// <summary>
                /// The maiden name prefix of a patient (list order of the name of the patient).
                /// </summary>
                public const string PrefixMaidenName = "__VoorvoegselMeisjesnaam";
                /// <summary>
                /// The surname prefix of a patient (list order of the name of the patient).
                /// </summary>
                public const string PrefixSurname = "__VoorvoegselAchternaam";
                /// <summary>
                /// The couple status of a patient.
                /// </summary>
                public const string CoupleStatus = "__KoppelStatus";

                /// <summary>
                /// The email address of a patient.
                /// </summary>
                public const string Email = "Email";

                /// <summary>
                /// The birth date of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string BirthDate = "Geboortedatum";

                /// <summary>
                /// The birth place of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string BirthPlace = "Geboorteplaats";

                /// <summary>
                /// The country of origin of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string CountryOfOrigin = "__Geboorteland";

                /// <summary>
                /// The gender of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string GenderCode = "__Geslacht";

                /// <summary>
                /// The country of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string Nationality = "__Land";

                /// <summary>
                /// The social security number of a patient.
                /// </summary>
                public const string SocialSecurityNumber = "BurgerServiceNummer";
                /// <summary>
                /// User indication whether data from municipal administration is still correct/does not need updating.
                /// </summary>
                public const string SSNBeforCommunicationIsGood = "BSNVoorCommunicatieIsGoed";
                /// <summary>
                /// The date at which the social security number was retrieved.
                /// </summary>
                public const string SSNDate = "BSNDatum";

                /// <summary>
                /// The fact whether the authenticity of a patient is proved.
                /// </summary>
                public const string WIDAuthenticity = "WIDEchtheid";

                /// <summary>
                /// The date on which the authenticity of a patient was proved.
                /// </summary>
                public const string WIDDate = "WIDDatum";

                /// <summary>
                /// The complete address of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string Address = "__Adres";

                /// <summary>
                /// The information whether the patient is part of a multiple birth.
                /// </summary>
                public const string Multiple = "Meerling";

                /// <summary>
                /// The date since a patient exists.
                /// </summary>
                public const string StartDate = "Begindatum";


                /// <summary>
                /// The postcode of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string PostCode = "__Postcode";

                /// <summary>
                /// The written name of a patient.
                /// </summary>
                public const string WrittenName = "Schrijfnaam";

                /// <summary>
                /// The house number of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string HouseNumber = "__Huisnummer";

                /// <summary>
                /// The location of a patient (list order of <see cref="Client"/>).
                /// </summary>
                public const string City = "__Woonplaats";

                /// <summary>
                /// The contact information of a patient.
                /// </summary>
                public const string Contact = "Routeercontact";

                /// <summary>
                /// The general practitioner.
                /// </summary>
                public const string GeneralPractitionerField = "Huisarts";
                /// <summary>
                /// The (family) dentist.
                /// </summary>
                public const string DentistField = "Tandarts";
                /// <summary>
                /// The currently treating simple patient.
                /// </summary>
                public const string CurrentPatient = "ActuelePatient";
                /// <summary>
                /// Whether a patient is excluded from the web portal.
                /// </summary>
                public const string PatientLogic_ExcludedFromWebPortal = "ExcludedFromWebPortal";
                /// <summary>
                /// Whether a <see cref="PatientLogic"/> is deceased.
                /// </summary>
                public const string Deceased = "Overleden";
                /// <summary>
                /// The actual insurance of a <see cref="PatientLogic"/>.
                /// </summary>
                public const string CurrentInsurance = "HuidigeVerzekering";
                /// <summary>
                /// Whether a patient is prevented in the future.
                /// </summary>
                public const string PatientPreventedInFuture = "PatientVerhinderdInToekomst";
                /// <summary>
                /// The actual admittance of a <see cref="PatientLogic"/>.
                /// </summary>
                public const string CurrentAdmittance = "ActueleOpname";

                /// <summary>
                /// List of admittances existing for the current patient.
                /// </summary>
                public const string Admittances = "OpnamesOpgenomen";
            }

            /// <summary>
            /// Contains the gender possibilities for a <see cref="Patient"/>.
            /// </summary>
            public static class Gender
            {
                /// <summary>
                /// The male option.
                /// </summary>
                public const string Male = "M";

                /// <summary>
                /// The female option.
                /// </summary>
                public const string Female = "V";

                /// <summary>
                /// The unknown option.
                /// </summary>
                public const string Unknown = "O";
            }
        }

        /// <summary>
        /// Contains the identifiers for the patient check-in status.
        /// </summary>
        public static class PatientCheckinStatus
        {
            /// <summary>
            /// The Class Id for the patient check-in status.
            /// </summary>
            public const string ClassId = "ZP_PATCISTAT";

            /// <summary>
            /// Contains all data templates that are applicable to the the patient check-in status.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The default data template for the patient check-in status.
                /// </summary>
                public const string PatientCheckinStatusDataTemplate = "PatientCheckinStatusDataTemplate";
            }

            /// <summary>
            /// The fields relating to the patient check-in status.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The image of the patient check-in status.
                /// </summary>
                public const string Image = "Image";

                /// <summary>
                /// The valid property of the patient check-in status.
                /// </summary>
                public const string Valid = "Valid";
            }
        }

        /// <summary>
        /// Contains the identifiers for the relationship between a <see cref="Patient"/> and a <see cref="PersonenInstantie"/>.
        /// </summary>
        public static class PatientContacts
        {
            /// <summary>
            /// The Class Id for the patient contact.
            /// </summary>
            public const string ClassId = "PATIENT_OBJREL";
        }

        /// <summary>
        /// Contains the identifiers for the patient data verification.
        /// </summary>
        public static class PatientDataVerification
        {
            /// <summary>
            /// The Class Id for the patient data verification.
            /// </summary>
            public const string ClassId = "ZP_PATDATVERIF";
        }

        /// <summary>
        /// Contains the identifiers for the patient data verifier type.
        /// </summary>
        public static class PatientDataVerifierType
        {
            /// <summary>
            /// The Class Id for the patient data verifier type.
            /// </summary>
            public const string ClassId = "ZP_PATDATVTYPE";

            /// <summary>
            /// Contains the patient data verifier types (<see cref="PatientDataVerifierType"/>).
            /// </summary>
            public static class Codes
            {
                /// <summary>
                /// The patient verifier type is Care Giver.
                /// </summary>
                public const string CareGiver = "C";

                /// <summary>
                /// The patient verifier type is Patient.
                /// </summary>
                public const string Patient = "P";
            }
        }

        /// <summary>
        /// Contains the identifiers for the patient impediment.
        /// </summary>
        public static class PatientImpediment
        {
            /// <summary>
            /// The Class Id for the patient impediment.
            /// </summary>
            public const string ClassId = "PATIENT_HINDER";

            /// <summary>
            /// The constants that identify the commands related to the patient impediment.
            /// </summary>
            public static class Commands
            {
                /// <summary>
                /// The command identifier used to add an impediment.
                /// </summary>
                public const string AddImpedimentCommand = "commands.patient.impediment.add";

                /// <summary>
                /// The command identifier used to delete an impediment.
                /// </summary>
                public const string DeleteImpedimentCommand = "commands.patient.impediment.delete";

                /// <summary>
                /// The command identifier used to update an impediment.
                /// </summary>
                public const string UpdateImpedimentCommand = "commands.patient.impediment.update";

                /// <summary>
                /// The command identifier used to cancel a recently edited or added impediment.
                /// </summary>
                public const string CancelImpedimentCommand = "commands.patient.impediment.cancel";

                /// <summary>
                /// The command identifier used to save a recently edited or added impediment.
                /// </summary>
                public const string SaveImpedimentCommand = "commands.patient.impediment.save";
            }

            /// <summary>
            /// Defines all data templates that are applicable to the patient impediment.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The data template used to load a patient impediment with fully initialized logic.
                /// </summary>
                public const string Default = "PatientImpedimentTemplate";
            }

            /// <summary>
            /// Defines the fields relating to the patient impediment.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The begin date of the impediment.
                /// </summary>
                public const string BeginDate = "BeginDatum";

                /// <summary>
                /// The begin time of the impediment.
                /// </summary>
                public const string BeginTime = "BeginTijd";

                /// <summary>
                /// The end date of the impediment.
                /// </summary>
                public const string EndDate = "EindDatum";

                /// <summary>
                /// The end time of the impediment.
                /// </summary>
                public const string EndTime = "EindTijd";

                /// <summary>
                /// The end date and time of the impediment (so <see cref="EndDate"/> + <see cref="EndTime"/>).
                /// </summary>
                public const string EndDateTime = "EindDatumTijd";

                /// <summary>
                /// The reason for the impediment.
                /// </summary>
                public const string Reason = "Reden";

                /// <summary>
                /// The interval of the impediment.
                /// </summary>
                public const string Interval = "Interval";

                /// <summary>
                /// The day in period of the impediment.
                /// </summary>
                public const string IntervalDays = "DagInPer";
            }
        }

        /// <summary>
        /// Contains the identifiers for the patient impediment priority.
        /// </summary>
        public static class PatientImpedimentPriority
        {
            /// <summary>
            /// The Class Id for the patient impediment priority.
            /// </summary>
            public const string ClassId = "PATIENT_HINDERPRIO";
        }

        /// <summary>
        /// Contains the identifiers for a <see cref="Patient"/> its opt-in category.
        /// </summary>
        public static class PatientOptInCategory
        {
            /// <summary>
            /// The Class Id for a patient its opt-in category.
            /// </summary>
            public const string ClassId = "PATIENT_OPTINCAT";

            /// <summary>
            /// Contains all data templates that are applicable to the patient opt-in category.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The default template for the patient opt-in category.
                /// </summary>
                public const string Default = "PatientOptInCategoryTemplate";
            }

            /// <summary>
            /// The fields relating to the patient opt-in category.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The code of the patient opt-in category.
                /// </summary>
                public const string Code = "Code";

                /// <summary>
                /// The opt-in type of the patient opt-in category.
                /// </summary>
                public const string OptInType = "OptInType";

                /// <summary>
                /// The active flag of the patient opt-in category.
                /// </summary>
                public const string IsActive = "IsActive";

                /// <summary>
                /// The visibility flag of the patient opt-in category.
                /// </summary>
                public const string IsVisible = "IsVisible";

                /// <summary>
                /// The description of the patient opt-in category.
                /// </summary>
                public const string Description = "Description";
            }
        }

        /// <summary>
        /// Contains the identifiers for a <see cref="Patient"/> its opt-in registration.
        /// </summary>
        public static class PatientOptInRegistration
        {
            /// <summary>
            /// The Class Id for a patient its opt-in registration.
            /// </summary>
            public const string ClassId = "PATIENT_OPTREG";

            /// <summary>
            /// The available choices for which a <see cref="Patient"/> can select a preference.
            /// </summary>
            public static class Choices
            {
                /// <summary>
                /// The option meaning 'no preference'.
                /// </summary>
                public const string NoAnswer = "O";
                /// <summary>
                /// The option meaning 'consent'.
                /// </summary>
                public const string Consent = "J";
                /// <summary>
                /// The option meaning 'no consent'.
                /// </summary>
                public const string NoConsent = "N";
            }

            /// <summary>
            /// The constants that identify the commands related to a patient its opt-in registration.
            /// </summary>
            public static class Commands
            {
                /// <summary>
                /// The cancel command identifier.
                /// </summary>
                public const string Cancel = "commands.patient.optin.cancel";

                /// <summary>
                /// The revoke command identifier.
                /// </summary>
                public const string Revoke = "commands.patient.optin.revoke";

                /// <summary>
                /// The permit command identifier.
                /// </summary>
                public const string Permit = "commands.patient.optin.permit";

                /// <summary>
                /// The approve all command identifier.
                /// </summary>
                public const string ApproveAll = "commands.patient.optin.approveall";
            }

            /// <summary>
            /// Contains all data templates that are applicable to the patient opt-in registration.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The default data template for the patient opt-in registration.
                /// </summary>
                public const string Default = "PatientOptInRegistrationTemplate";

                /// <summary>
                /// The data template version 2 for the patient opt-in registration.
                /// </summary>
                public const string PatientOptInRegistrationTemplateV2 = "PatientOptInRegistrationTemplateV2";
            }

            /// <summary>
            /// The fields relating to the patient opt-in registration.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The patient reference of the patient opt-in registration.
                /// </summary>
                public const string PatientNummer = "PatientNummer";

                /// <summary>
                /// The opt-in type code of the patient opt-in registration.
                /// </summary>
                public const string OptInTypeCode = "OptInTypeCode";

                /// <summary>
                /// The patient opt-in type of the patient opt-in registration.
                /// </summary>
                public const string OptInType = "OptInType";

                /// <summary>
                /// The begin date of the patient opt-in registration.
                /// </summary>
                public const string BeginDatum = "BeginDatum";

                /// <summary>
                /// The end date of the patient opt-in registration.
                /// </summary>
                public const string EindDatum = "EindDatum";

                /// <summary>
                /// The choice of the patient opt-in registration.
                /// </summary>
                public const string KeuzeCode = "KeuzeCode";

                /// <summary>
                /// The registration date of the patient opt-in registration.
                /// </summary>
                public const string Keuze = "RegistratieDatum";

                /// <summary>
                /// The active flag of the patient opt-in registration.
                /// </summary>
                public const string IsActief = "IsActief";
            }
        }

        /// <summary>
        /// Contains the identifiers for a <see cref="Patient"/> its opt-in type.
        /// </summary>
        public static class PatientOptInType
        {
            /// <summary>
            /// The Class Id for a patient its opt-in type.
            /// </summary>
            public const string ClassId = "PATIENT_OPTINTYP";

            /// <summary>
            /// Contains all data templates that are applicable to the patient opt-in type.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The default data template for the patient opt-in type.
                /// </summary>
                public const string Default = "PatientOptInTypeTemplate";

                /// <summary>
                /// The data template version 2 for the patient opt-in type.
                /// </summary>
                public const string PatientOptInTypeTemplateV2 = "PatientOptInTypeTemplateV2";
            }

            /// <summary>
            /// The fields relating to the patient opt-in type.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The code of the patient opt-in type.
                /// </summary>
                public const string Code = "Code";

                /// <summary>
                /// The end date of the patient opt-in type.
                /// </summary>
                public const string EindDatum = "EindDatum";

                /// <summary>
                /// The expired field of the patient opt-in type.
                /// </summary>
                public const string Vervallen = "Vervallen";

                /// <summary>
                /// The questionnaire code of the patient opt-in type.
                /// </summary>
                public const string QuestionnaireCode = "VragenlijstCode";
            }
        }

        /// <summary>
        /// Contains the identifiers for the patient Burger Service Nummer type.
        /// </summary>
        public static class PatientServiceNummerType
        {
            /// <summary>
            /// The Class Id for the patient Burger Service Nummer type.
            /// </summary>
            public const string ClassId = "PATIENT_PATLANDID";

            /// <summary>
            /// Contains all data templates that are applicable to the the patient Burger Service Nummer type.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The default data template for the patient Burger Service Nummer type.
                /// </summary>
                public const string Default = "PatientServiceNumberTypeTemplate";
            }

            /// <summary>
            /// The fields relating to the patient Burger Service Nummer type.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Contains the patient land ID of a <see cref="Patient"/>'s service number type.
                /// </summary>
                public const string PatientLandId = "PatientLandID";
                /// <summary>
                /// Contains the short description of a <see cref="Patient"/>'s service number type.
                /// </summary>
                public const string ShortDescription = "OmschrijvingKort";
                /// <summary>
                /// Contains the description of a <see cref="Patient"/>'s service number type.
                /// </summary>
                public const string Description = "Omschrijving";
                /// <summary>
                /// Contains the method used to control a <see cref="Patient"/>'s service number type.
                /// </summary>
                public const string ControlMethod = "ControleMethodeCode";
                /// <summary>
                /// Contains the object used to control a <see cref="Patient"/>'s service number type (<see cref="BSNControleMethode"/>).
                ///<para>Can either be <br/>
                /// '01 11-Proef' <br/>
                /// '02 Test BTW' <br/>
                /// '03 No control' Or <br/>
                /// '04 BSN valid test'
                /// </para>
                /// </summary>
                public const string ControlMethodObject = "ControleMethodeObject";
                /// <summary>
                /// The input mask MaskedTextbox determining the expected format of the service number type.
                /// </summary>
                /// <remarks>
                /// The format of the input mask is text based, for example "9999\-LL-99".
                /// </remarks>
                public const string InputMask = "InvoerMasker";
            }
        }

        /// <summary>
        /// Contains the identifiers for a Physician (i.e. 'Arts').
        /// </summary>
        public static class Physician
        {
            /// <summary>
            /// The Class Id for a Physician, which is the logic behind the entity for a "Arts".
            /// </summary>
            public const string ClassId = "CSZISLIB_ARTS";

            /// <summary>
            /// The value of the relevant physician for an unknown general practitioner, to be used in an alternative
            /// address where no physician applies.
            /// </summary>
            public const string UnknownPhysician = "ZO_UNKNOWNGP";
        }

        /// <summary>
        /// Contains the identifiers for the recent Patient data.
        /// </summary>
        public static class RecentPatient
        {
            /// <summary>
            /// The Class Id for a recent Patient.
            /// </summary>
            public const string ClassId = "PATIENT_PATLAST";

            /// <summary>
            /// Contains all data templates that are applicable to the recent Patient.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The default template for the recent Patient.
                /// </summary>
                public const string Default = "RecentPatientDataTemplate";
            }

            /// <summary>
            /// The fields relating to the recent Patient.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Patient name of recent Patient.
                /// </summary>
                public const string Patient = "Patient";
                /// <summary>
                /// User value of the recent Patient.
                /// </summary>
                public const string User = "Gebruiker";
                /// <summary>
                /// The user code of the recent Patient.
                /// </summary>
                public const string UserCode = "UserCode";
            }
        }

        /// <summary>
        /// Identifiers for the tracking parameters of a patient, for example if they are checked in or not or deceased.
        /// </summary>
        public static class Tracking
        {
            /// <summary>
            /// The class Id for the a patient's tracking.
            /// </summary>
            public const string ClassId = "TRACKING_TRACKING";

            /// <summary>
            /// Contains all data templates that are applicable to the tracking.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// The default data template for the tracking.
                /// </summary>
                public const string TrackingDataTemplate = "TrackingDataTemplate";
            }

            /// <summary>
            /// Contains the fields relating to patient tracking.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The identifier of the context class of a tracking entry.
                /// </summary>
                public const string ContextClassId = "ContextClassId";

                /// <summary>
                /// The ID for the context of a tracking entry.
                /// </summary>
                public const string ContextId = "ContextId";

                /// <summary>
                /// The end date of a tracking entry.
                /// </summary>
                public const string EndDate = "EndDate";

                /// <summary>
                /// The end date time of a tracking entry.
                /// </summary>
                public const string EndDateTime = "EndDateTime";

                /// <summary>
                /// The end time of a tracking entry.
                /// </summary>
                public const string EndTime = "EndTime";

                /// <summary>
                /// The current location that the tracked entry is at.
                /// </summary>
                public const string LocationId = "LocationId";

                /// <summary>
                /// A source identifier (is usually not defined).
                /// </summary>
                public const string PatientId = "PatientId";

                /// <summary>
                /// A reference to a class identifier associated with a patient.
                /// </summary>
                public const string SourceClassId = "SourceClassId";

                /// <summary>
                /// A direct (database) reference to an ID associated with a patient.
                /// </summary>
                public const string SourceId = "SourceId";

                /// <summary>
                /// The start date of a tracking entry.
                /// </summary>
                public const string StartDate = "StartDate";

                /// <summary>
                /// The start date time of a tracking entry.
                /// </summary>
                public const string StartDateTime = "StartDateTime";

                /// <summary>
                /// The start time of a tracking entry.
                /// </summary>
                public const string StartTime = "StartTime";

                /// <summary>
                /// Identifies the state of a a tracking entry. For example if the patient is checked in or not, and if the patient is deceased or not.
                /// </summary>
                public const string StatusId = "StatusId";

                /// <summary>
                /// TrackId to be printed on the patient's wristband.
                /// </summary>
                public const string TrackId = "TrackId";

                /// <summary>
                /// A reference to the responsible usr of the tracking entry.
                /// </summary>
                public const string UserId = "UserId";
            }

            /// <summary>
            /// Contains the <see cref="TrackingLogic.StatusId"/> states of a <see cref="TrackingLogic"/> entry.
            /// </summary>
            public static class Statusses
            {
                /// <summary>
                /// The tracking entry is checked in by has not been checked in into the selected department or location..
                /// </summary>
                public const string Active = "A";

                /// <summary>
                /// The tracking entry is checked in by is not present (anymore) a the given location or department. This is a status which can be set from the UI, but does not change the status in active.    
                /// </summary>
                public const string ActiveButNotPresent = "AN";

                /// <summary>
                /// The tracking identifies a patient's death event.
                /// </summary>
                public const string Ended = "E";

                /// <summary>
                /// The tracking isn't used yet when a patient arrieves. Usually used for planned timeslots.
                /// </summary>
                public const string Planned = "P";
            }
        }
    }
}
