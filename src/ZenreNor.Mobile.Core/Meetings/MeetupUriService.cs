using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Meetings
{
    /// <summary>
    /// Opens a meeting link (a Microsoft Teams call, chat or meeting link) through the platform's
    /// <see cref="IUriService"/>. Each <see cref="SetUri"/> gives a new instance for that link,
    /// which is also the result of its own <see cref="OpenMeetupUriAsync"/>.
    /// </summary>
    internal sealed class MeetupUriService : IMeetupUriService
    {
        private bool _opened;

        /// <summary>
        /// Creates the service without a link; <see cref="SetUri"/> gives one with a link.
        /// </summary>
        public MeetupUriService()
        {
        }

        private MeetupUriService(Uri meetupUri)
        {
            MeetupUri = meetupUri;
            MeetupCallType = GetMeetupCallType(meetupUri);
        }

        /// <inheritdoc/>
        public Uri MeetupUri { get; }

        /// <inheritdoc/>
        public MeetupCallType MeetupCallType { get; }

        /// <inheritdoc/>
        public IMeetupUriService SetUri(IObjectModelField objectModelField)
        {
            Uri.TryCreate(objectModelField?.Value as string, UriKind.Absolute, out var meetupUri);
            return new MeetupUriService(meetupUri);
        }

        /// <inheritdoc/>
        public Task<bool> CanOpenMeetupUriAsync()
        {
            if (MeetupUri == null)
            {
                return Task.FromResult(false);
            }

            return ServiceLocator.Default.GetService<IUriService>().CanOpenUriAsync(MeetupUri);
        }

        /// <inheritdoc/>
        public async Task<IOpenMeetupUriResult> OpenMeetupUriAsync()
        {
            _opened = false;
            try
            {
                if (await CanOpenMeetupUriAsync())
                {
                    ServiceLocator.Default.GetService<IUriService>().OpenUri(MeetupUri);
                    _opened = true;
                }
            }
            catch (Exception exception)
            {
                ServiceLocator.Default.GetService<ILogService>().LogException(exception);
            }

            return this;
        }

        /// <inheritdoc/>
        public IOpenMeetupUriResult OnFailed(EventHandler handler)
        {
            if (!_opened)
            {
                handler?.Invoke(this, EventArgs.Empty);
            }

            return this;
        }

        /// <inheritdoc/>
        public IOpenMeetupUriResult OnSuccess(EventHandler handler)
        {
            if (_opened)
            {
                handler?.Invoke(this, EventArgs.Empty);
            }

            return this;
        }

        /// <summary>
        /// Teams links name their kind in the path after "/l/": call, chat or meetup-join.
        /// </summary>
        private static MeetupCallType GetMeetupCallType(Uri meetupUri)
        {
            if (meetupUri == null)
            {
                return MeetupCallType.Unknown;
            }

            var path = meetupUri.AbsolutePath.ToLowerInvariant();
            if (path.StartsWith("/l/call/")) return MeetupCallType.Call;
            if (path.StartsWith("/l/chat/")) return MeetupCallType.Chat;
            if (path.StartsWith("/l/meetup-join/")) return MeetupCallType.Meeting;
            return MeetupCallType.Unknown;
        }
    }
}
