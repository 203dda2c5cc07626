/*
 * Pairs an asynchronous check that opening is possible with an asynchronous open whose result
 * accepts handlers.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Meetings
{
    internal interface IOpenMeetupUri : IMeetupCallType
    {
        Task<bool> CanOpenMeetupUriAsync();

        Task<IOpenMeetupUriResult> OpenMeetupUriAsync();
    }
}
