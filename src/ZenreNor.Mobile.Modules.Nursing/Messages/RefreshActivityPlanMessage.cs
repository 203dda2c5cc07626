/*
 * An empty message; OrderHandler's refresh step sends it when it could not reload the activity
 * itself.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Nursing.Messages
{
    internal class RefreshActivityPlanMessage : IMessage
    {
    }
}
