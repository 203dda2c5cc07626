/*
 * Holds the memo, start, end and description shared by the non-client activity types; derived
 * classes either fill all four through the public constructor or leave them at defaults through
 * the protected one.
 */
using System;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Classes
{
    public abstract class HomecareNonClientActivityBase
    {
        public string Memo { get; set; }

        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public string Description { get; set; }

        public HomecareNonClientActivityBase(string memo, DateTime startDateTime, DateTime endDateTime, string description)
        {
            Memo = memo;
            StartDateTime = startDateTime;
            EndDateTime = endDateTime;
            Description = description;
        }
        protected HomecareNonClientActivityBase()
        {
        }
    }
}
