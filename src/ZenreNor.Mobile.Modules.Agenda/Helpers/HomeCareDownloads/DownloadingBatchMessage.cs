using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Agenda.Helpers.HomeCareDownloads
{
    /// <summary>
    /// Sent when a homecare download batch starts downloading the homecare data.
    /// </summary>
    public sealed class DownloadingBatchMessage : IMessage
    {
    }
}
