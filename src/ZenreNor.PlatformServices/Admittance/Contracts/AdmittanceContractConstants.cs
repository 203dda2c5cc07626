/*
 * Groups the string keys shared by HiX service contracts and models. Each nested class pairs a
 * ClassId, which attributes such as HiXClassId attach to operations, parameters and data members,
 * with the field and data template names for that class. The values are const, so C# compiles them
 * into every referencing assembly, and changing one means rebuilding those callers too. The names
 * are matched as literal text, so spelling and case must stay exactly as written.
 */
namespace ZenreNor.PlatformServices.Admittance.Contracts
{
    /// <summary>
    /// Constants for HiX in-communication (available/wanted properties in the returned ExchangeSet).
    /// </summary>
    public static class AdmittanceContractConstants
    {
        public static class Admittance
        {
            public const string ClassId = "OPNAME_OPNAME";

            public static class Fields
            {
                public const string StatusId = "StatusID";
                public const string AdmissionDate = "OpnameDatum";
                /// <summary>
                /// Begins with a lower-case letter, unlike the other field names here; keep the
                /// text unchanged because it is used as a literal key.
                /// </summary>
                public const string AdmissionDateTime = "opnameDatumTijd";
                public const string AdmissionLocationCode = "OpnamelocatieCode";
                public const string AdmissionLocationObject = "OpnameLocatieObject";
                public const string AdmissionTime = "OpnameTijd";
                public const string AdmissionTypeCode = "OpnameTypeCode";
                public const string DepartmentCode = "Afdelingscode";
                public const string Status = "WorkflowStatusCode";
                public const string DischargeDateTime = "OntslagDatumTijd";
                public const string TreatmentInfo = "BehandelInformatie";
            }

            /// <summary>
            /// Three separate template names; the _V2 and _V3 suffixes make each one a distinct
            /// key.
            /// </summary>
            public static class DataTemplates
            {
                public const string AdmittanceDataTemplate = "AdmittanceDataTemplate";
                public const string AdmittanceDataTemplate_V2 = "AdmittanceDataTemplate_V2";
                public const string AdmittanceDataTemplate_V3 = "AdmittanceDataTemplate_V3";
            }

            /// <summary>
            /// Status codes are strings, not numbers: "0" through "5" and "9", with no constant for
            /// 6 to 8, so comparisons must use these exact strings.
            /// </summary>
            public static class AdmittanceResource
            {
                public const string OSTAT_GEANNULEERD = "0";
                public const string OSTAT_WACHTLIJST = "1";
                public const string OSTAT_GEPLAND = "2";
                public const string OSTAT_OPGEROEPEN = "3";
                public const string OSTAT_OPGENOMEN = "4";
                public const string OSTAT_ONTSLAGEN = "5";
                public const string OSTAT_GEFACTUREERD = "9";
                /// <summary>
                /// Holds the same value, "4", as OSTAT_OPGENOMEN, so a comparison against either
                /// constant matches the same string.
                /// </summary>
                public const string KLPL_OPNDATBIJST_OPGENOMEN = "4";
            }
        }

        public static class AdmittanceLocation
        {
            public const string ClassId = "CSZISLIB_LOCATION";

            public static class Fields
            {
                public const string Description = "Description";
                public const string LocationId = "LocationId";
                public const string RouteNumber = "RouteNumber";
                public const string ShortDescription = "ShortDescription";
                public const string WaitingRoomId = "WaitingRoomId";
            }

            public static class DataTemplates
            {
                public const string AdmittanceLocationDataTemplate = "AdmittanceLocationDataTemplate";
            }
        }

        public static class AdmittancePeriod
        {
            public const string ClassId = "OPNAME_OPNMUT";

            public static class Fields
            {
                // Admission period field for Admission status. 
                public const string StatusId = "MutatieStatusID";

                /// <summary>
                /// Same value as Department.Fields.OMV_KAMER, so admittance periods and departments
                /// use one field name for the room code.
                /// </summary>
                public const string RoomCode = "__KamerCode";
                public const string BedNumber = "__Bednummer";
                public const string Admittance = "Opname";
                /// <summary>
                /// A dotted path that starts with the Admittance field name above; if that name
                /// changes, this path must change with it.
                /// </summary>
                public const string Patient = "Opname.Patient";
                /// <summary>
                /// Same string as StatusId above, so both constants name one field and either can
                /// be used to read it.
                /// </summary>
                public const string MutationStatusId = "MutatieStatusID";
                /// <summary>
                /// Same text as Admittance.Fields.AdmissionTypeCode, so both classes expose the
                /// admission type under one field name.
                /// </summary>
                public const string AdmissionTypeCode = "OpnameTypeCode";
            }

            public static class DataTemplates
            {
                public const string AdmittancePeriodDataTemplate = "AdmittancePeriodDataTemplate";
            }
        }

        public static class AdmittanceStatus
        {
            /// <summary>
            /// The service contract tags the return value of GetAdmittanceStatuses with this class
            /// id.
            /// </summary>
            public const string ClassId = "ORDERCOM_ORDSTAT";

            public static class Fields
            {
                public const string StatusCode = "StatusCode";
                public const string Description = "Omschrijving";
                public const string Expired = "Vervallen";
                public const string Cancellation = "Annulering";
                public const string EndStatus = "Eindstatus";
                public const string Execution = "Uitvoering";
                public const string ToAccept = "TeAccepteren";
                public const string IsIntern = "Intern";
                public const string UntilTransitionToNextStatus = "PasBijOvergangNaarVolgendeStatus";
            }

            public static class DataTemplates
            {
                public const string Default = "OrderStatusTemplate";
            }
        }

        public static class AdmittanceType
        {
            public const string ClassId = "OPNAME_OPNTYPE1";

            public static class Fields
            {
                /// <summary>
                /// These field names are generic and recur in other classes here ("Code" in
                /// Department, "Omschrijving" in AdmittanceStatus), so only the ClassId tells them
                /// apart.
                /// </summary>
                public const string AdmissionTypeCode = "Code";
                public const string AdmissionTypeDescription = "Omschrijving";
            }

            public static class DataTemplates
            {
                public const string Default = "AdmittanceTypeDataTemplate";
            }
        }

        public static class BedBlockade
        {
            /// <summary>
            /// Defines only one field, whose name "Opname" matches the Admittance field of
            /// AdmittancePeriod.
            /// </summary>
            public const string ClassId = "OPNAME_OPNBLOKBED";

            public static class Fields
            {
                public const string Admittance = "Opname";
            }
        }

        public static class BedOccupation
        {
            /// <summary>
            /// BedOccupationResultModel tags both of its collections with this class id.
            /// </summary>
            public const string ClassId = "OPNAME_BEDBEZETTING";

            public static class Fields
            {
                public const string IsBlockade = "IsBlokkade";
                public const string AdmittancePeriod = "OpnamePeriode";
                public const string BedLocation = "BedLocatie";
                public const string Blockade = "Blokkade";
                public const string IsInMyLocationsForRequestedNurse = "IsInMyLocationsForRequestedNurse";
            }

            public static class DataTemplates
            {
                public const string Default = "BedOccupationDataTemplate";
            }
        }

        public static class Department
        {
            /// <summary>
            /// The service contract uses this id for the GetDepartments result and for the
            /// departmentId parameter of GetDepartment.
            /// </summary>
            public const string ClassId = "OPNAME_AFDELING";

            public static class Fields
            {
                public const string OMV_KAMER = "__KamerCode";
                public const string Code = "Code";
            }
        }

        /// <summary>
        /// Holds only a ClassId, like Physician below; no field or template names are defined.
        /// </summary>
        public static class OrganisationalUnit
        {
            public const string ClassId = "OPNAME_EENHEID";
        }

        public static class Physician
        {
            public const string ClassId = "CSZISLIB_ARTS";
        }
    }
}
