/*
 * Describes one server side RPC call: its name, send and reply actions, parameters and return type
 * are fixed at construction, while DefaultReturnValue stays settable.
 */
using System;
// ReSharper disable AnnotateNotNullTypeMember

namespace ZenreNor.PlatformServices.Shared.Utilities
{
  ///<summary>
  /// Provides meta data for a server side RPC function.
  ///</summary>
  public sealed class ActionInfo
  {
    public ActionInfo(string name, string action, string replyAction, ActionParameterInfo[] parameters, Type returnType, object defaultReturnValue)
    {
      Name = name;
      Action = action;
      ReplyAction = replyAction; ;
      Parameters = parameters;
      ReturnType = returnType;
      DefaultReturnValue = defaultReturnValue;
    }

    public string Name { get; }
    public string Action { get; }
    public string ReplyAction { get; }
    /// <summary>
    /// Holds the caller's array reference as is, so later changes to that array show through here.
    /// </summary>
    public ActionParameterInfo[] Parameters { get; }
    public Type ReturnType { get; }
    public object DefaultReturnValue { get; set; }
  }
}
