namespace ZenreNor.Mobile.Modules.Dossier.Publics.Models.Enums
{
    public enum PractitionerViewSettings
    {
        /// <summary>
        /// First member, so it is the default for an unset setting.
        /// </summary>
        CurrentPractitioner,
        HomeCarePractitioner,
    }
}
