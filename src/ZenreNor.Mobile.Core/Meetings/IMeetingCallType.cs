/*
 * Defines MeetupCallType, whose zero default is Unknown, and an interface exposing one read-only
 * value of it.
 */
namespace ZenreNor.Mobile.Core.Meetings
{
    internal enum MeetupCallType
    {
        Unknown = 0,
        MsTeams,
        Cisco,
        Call,
        Chat,
        Meeting,
    }

    internal interface IMeetupCallType
    {
        MeetupCallType MeetupCallType { get; }
    }
}
