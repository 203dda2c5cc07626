/*
 * A payload-free marker message; subscribers react to its type alone.
 */
namespace ZenreNor.Mobile.Core.Data.Cache
{
    internal sealed class UploadAddedMessage : IMessage { }
}
