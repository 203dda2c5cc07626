namespace ZenreNor.Mobile.Modules.Admittance.Constants
{
    /// <summary>
    /// Queryfields of Admittance.
    /// </summary>
    internal class AdmittanceFields
    {
        /// <summary>
        /// The StatusId field.
        /// </summary>
        public const string StatusId = "StatusID";

        /// <summary>
        /// The AdmittanceDateTime field.
        /// </summary>
        public const string AdmittanceDateTime = "opnameDatumTijd";

        /// <summary>
        /// The DischargeDateTime field.
        /// </summary>
        public const string DischargeDateTime = "OntslagDatumTijd";

        /// <summary>
        /// The TreatmentInformation field.
        /// </summary>
        public const string TreatmentInformation = "BehandelInformatie";

        /// <summary>
        /// The Specialist field.
        /// </summary>
        public const string Specialist = "Specialist";

        /// <summary>
        /// The Specialism field.
        /// </summary>
        public const string Specialism = "Specialisme";

        /// <summary>
        /// The StatusImage field.
        /// </summary>
        public const string StatusImage = "StatusImage";

        /// <summary>
        /// The SurgicalProcedure field.
        /// </summary>
        public const string SurgicalProcedure = "Operatie";
    }

    /// <summary>
    /// Queryfields of AdmittancePeriod.
    /// </summary>
    internal class AdmittancePeriodFields
    {
        /// <summary>
        /// The MutationStatus field.
        /// </summary>
        public const string StatusId = "MutatieStatusID";

        /// <summary>
        /// The RoomCode field.
        /// </summary>
        public const string RoomCode = "__KamerCode";

        /// <summary>
        /// The BedNumber field.
        /// </summary>
        public const string BedNumber = "__Bednummer";

        /// <summary>
        /// The Admittance field.
        /// </summary>
        public const string Admittance = "Opname";

        /// <summary>
        /// The PatientObject field.
        /// </summary>
        public const string Patient = "Opname.Patient";

        /// <summary>
        /// The MutationStatus field.
        /// </summary>
        public const string MutationStatusId = "MutatieStatusID";

        /// <summary>
        /// The Admission type code field.
        /// </summary>
        public const string AdmissionTypeCode = "OpnameTypeCode";
    }

    /// <summary>
    /// Queryfields of BedBlockade.
    /// </summary>
    internal class BedBlockadeFields
    {
        /// <summary>
        /// Is bed patient blockade flag.
        /// </summary>
        public const string IsBlockade = "IsBlokkade";

        /// <summary>
        /// The Admittance location field.
        /// </summary>
        public const string BedLocation = "BedLocatie";

        /// <summary>
        /// The Blockade field.
        /// </summary>
        public const string Blockade = "Blokkade";

        /// <summary>
        /// The patient field.
        /// </summary>
        public const string Patient = "OpnamePeriode.Opname.Patient";
    }

    /// <summary>
    /// Queryfields of BedOccupation.
    /// </summary>
    internal class BedOccupationFields
    {
        /// <summary>
        /// The AdmittancePeriod field.
        /// </summary>
        public const string AdmittancePeriod = "OpnamePeriode";

        /// <summary>
        /// The BedLocation field.
        /// </summary>
        public const string BedLocation = "BedLocatie";

        /// <summary>
        /// The Header field.
        /// </summary>
        public const string Header = "Header";

        /// <summary>
        /// The IsInMyLocationsForRequestedNurse field.
        /// </summary>
        public const string IsInMyLocationsForRequestedNurse = "IsInMyLocationsForRequestedNurse";
    }

    /// <summary>
    /// Queryfields of OrganisationalUnit.
    /// </summary>
    internal class OrganisationalUnitFields
    {
        /// <summary>
        /// The Code field.
        /// </summary>
        public const string Code = "Code";

        /// <summary>
        /// The Description field.
        /// </summary>
        public const string Description = "Omschrijving";
    }
}
