/*
 * Holds the edited memo, start, end and description of a non-client activity, passing all four
 * straight to the base constructor and adding nothing else.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Classes
{
    [DataContract]
    public class EditHomecareNonClientActivity : HomecareNonClientActivityBase
    {

        public EditHomecareNonClientActivity(string memo, DateTime startDateTime, DateTime endDateTime, string description)
            : base(memo, startDateTime, endDateTime, description)
        {
        }
    }
}
