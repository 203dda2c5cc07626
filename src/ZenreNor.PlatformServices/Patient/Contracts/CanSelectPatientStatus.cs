/*
 * Lists the outcomes of checking whether a patient can be selected; the System import serves only
 * the Obsolete attribute.
 */
using System;

namespace ZenreNor.PlatformServices.Patient.Contracts
{
    public enum CanSelectPatientStatus
    {
        NoPatient,
        NoAccess,
        EmergencyProcedure,
        /// <summary>
        /// Obsolete only warns callers, so PatientDead keeps value 3 and later members keep their
        /// numbers.
        /// </summary>
        [Obsolete]
        PatientDead,
        Selectable,
        AccessAllowed,
        AccessNotAllowed,
        AlreadySelected,
        BreakGlass,
        EmergencyAccessRequired,
        NonAuthorized,
        PatientDeceased,
        PatientLocal,
        SecuredByEmergencyProcedure,
        Success,
        /// <summary>
        /// Ok aliases PatientLocal, so both equal 12 and compare equal.
        /// </summary>
        Ok = PatientLocal,
    }
}
