/*
 * Holds the appointment type code that marks a blockade appointment.
 */
namespace ZenreNor.Mobile.Modules.Agenda.Publics.Constants
{
    public class AppointmentTypeConstants
    {
        #region CONSTANTS

        public const string STR_AppointmentType_Blockade = "X";

        #endregion
    }
}
