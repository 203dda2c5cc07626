/*
 * Keeps one static practitioner view choice that all code in the process shares.
 */
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models.Enums;

namespace ZenreNor.Mobile.Modules.Dossier.Publics
{
    public class DossierSettings
    {
        /// <summary>
        /// Until set, it reads as CurrentPractitioner, the enum's zero value.
        /// </summary>
        public static PractitionerViewSettings PractitionerViewSetting { get; set; }
    }
}
