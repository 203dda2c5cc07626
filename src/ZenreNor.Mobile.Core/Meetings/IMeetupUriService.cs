/*
 * Combines opening, call type and result handlers; SetUri takes a field and returns an
 * IMeetupUriService, so calls can chain.
 */
using System;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Meetings
{
    internal interface IMeetupUriService: IOpenMeetupUri, IMeetupCallType, IOpenMeetupUriResult
    {
        IMeetupUriService SetUri(IObjectModelField objectModelField);

        Uri MeetupUri { get; }
    }
}
