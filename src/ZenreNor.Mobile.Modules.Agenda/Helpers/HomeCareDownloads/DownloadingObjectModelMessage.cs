using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Agenda.Helpers.HomeCareDownloads
{
    /// <summary>
    /// Sent when a homecare download batch starts downloading the data of one appointment's patient.
    /// </summary>
    public sealed class DownloadingObjectModelMessage : IMessage
    {
        /// <summary>
        /// Creates the message for <paramref name="objectModel"/>.
        /// </summary>
        public DownloadingObjectModelMessage(IObjectModel objectModel)
        {
            ObjectModel = objectModel;
        }

        /// <summary>
        /// The appointment whose data is downloaded.
        /// </summary>
        public IObjectModel ObjectModel { get; }
    }
}
