using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Agenda.Helpers.HomeCareDownloads
{
    /// <summary>
    /// Sent when a homecare download batch has finished downloading the homecare data, also when it failed or was interrupted.
    /// </summary>
    public sealed class DownloadedBatchMessage : IMessage
    {
    }
}
