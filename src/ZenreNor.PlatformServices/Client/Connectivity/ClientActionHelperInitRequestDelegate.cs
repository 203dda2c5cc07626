/*
 * A callback that takes the init-request event arguments of the client action helper and returns
 * nothing.
 */
using System.Net.Http;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public delegate void ClientActionHelperInitRequestDelegate(ClientActionHelperInitRequestEventArgs e);
}
