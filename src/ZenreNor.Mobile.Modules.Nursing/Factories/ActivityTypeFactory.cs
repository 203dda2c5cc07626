/*
 * Maps a type string to an ActivityType by exact, case-sensitive match.
 */
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums;
using System;

namespace ZenreNor.Mobile.Modules.Nursing.Factories
{
    class ActivityTypeFactory
    {
        public static ActivityType GetActivityType(string type)
        {
            switch (type)
            {
                case "Opmerking":
                    return ActivityType.Note;
                case "Order":
                    return ActivityType.Order;
                case "Afspraak":
                    return ActivityType.Appointment;
                // Any other value throws NotSupportedException, including null, because a null
                // string falls to the default case.
                default:
                    throw new NotSupportedException(string.Format("Nursing ActivityType \'{0}\' is currently not supported!", type));
            }
        }
    }
}
