/*
 * Registers failure and success handlers; each method returns the result type, so registrations
 * can chain.
 */
using System;

namespace ZenreNor.Mobile.Core.Meetings
{
    internal interface IOpenMeetupUriResult
    {
        IOpenMeetupUriResult OnFailed(EventHandler handler);
        IOpenMeetupUriResult OnSuccess(EventHandler handler);
    }
}
