/*
 * Names three consultation data templates, versions 4 to 6; each constant's value equals its own
 * name.
 */
namespace ZenreNor.Mobile.Modules.Agenda.Publics.Constants
{
    public class DataTemplatesConstants
    {
        #region CONSTANTS

        public const string ConsultationTemplate_V4 = "ConsultationTemplate_V4";
        public const string ConsultationTemplate_V5 = "ConsultationTemplate_V5";
        public const string ConsultationTemplate_V6 = "ConsultationTemplate_V6";

        #endregion
    }
}
