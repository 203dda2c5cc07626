/*
 * A callback that takes the post-request event arguments of the client action helper and returns
 * nothing.
 */
using System.Net.Http;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public delegate void ClientActionHelperPostRequestDelegate(ClientActionHelperPostRequestEventArgs e);
}
