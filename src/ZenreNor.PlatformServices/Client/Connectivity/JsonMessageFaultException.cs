/*
 * Exception carrying a reason as its message plus a structured service fault detail; it is marked
 * obsolete in favor of HttpConnectionProviderException.
 */
using System;
using ZenreNor.PlatformServices.Shared.Protocol;
// ReSharper disable AnnotateNotNullParameter

namespace ZenreNor.PlatformServices.Client.Connectivity
{
  [Obsolete("Use HttpConnectionProviderException")]
  public class JsonMessageFaultException : Exception
  {
    /// <summary>
    /// Chains to the three-argument constructor with no inner exception.
    /// </summary>
    public JsonMessageFaultException(string reason, IPlatformServicesFault detail) : this(reason, detail, null)
    {
    }

    public JsonMessageFaultException(string reason, IPlatformServicesFault detail, Exception innerException) :
      base(reason, innerException)
    {
      // Detail is stored as given, so it may be null.
      this.Detail = detail;
    }

    [Obsolete("Use HttpConnectionProviderException.ServiceFault")]
    public IPlatformServicesFault Detail { get; private set; }
  }
}
