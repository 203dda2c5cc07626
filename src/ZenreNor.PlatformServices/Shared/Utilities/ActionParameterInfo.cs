/*
 * Describes one RPC parameter: its name and type are fixed at construction, while its value can be
 * replaced afterwards.
 */
using System;
// ReSharper disable AnnotateNotNullTypeMember

namespace ZenreNor.PlatformServices.Shared.Utilities
{
  public sealed class ActionParameterInfo
  {
    public ActionParameterInfo(string name, Type parameterType, object parameterValue)
    {
      Name = name;
      ParameterType = parameterType;
      ParameterValue = parameterValue;
    }

    public string Name { get; }
    public Type ParameterType { get; }
    public object ParameterValue { get; set; }
  }
}
