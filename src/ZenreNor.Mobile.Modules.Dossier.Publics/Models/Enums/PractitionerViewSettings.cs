namespace ZenreNor.Mobile.Modules.Dossier.Publics.Models.Enums
{
    public enum PractitionerViewSettings
    {
        /// <summary>
        /// First member, so it is the default for an unset setting.
        /// </summary>
        CurrentPractitioner,
        HomeCarePractitioner,
        /// <summary>
        /// The current practitioner is the physician of the current admittance.
        /// </summary>
        FromCurrentAdmittance = CurrentPractitioner,
        /// <summary>
        /// The home care practitioner is the patient's general practitioner.
        /// </summary>
        FromGeneralPractitioner = HomeCarePractitioner,
    }
}
