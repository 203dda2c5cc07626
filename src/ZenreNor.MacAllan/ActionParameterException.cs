/*
 * Exception tied to one action parameter, built on the action's URI. It appends the parameter name
 * to the message and carries the name through binary serialization: GetObjectData stores it, and
 * the private constructor reads it back. The constructors that take an ActionParameter read the
 * name and the parent action's URI from that parameter.
 */
namespace ZenreNor.MacAllan
{
  using System;
  using System.Runtime.Serialization;

  [Serializable]
  public sealed class ActionParameterException : ActionException
  {
    #region Fields

    /// <summary>
    /// The parameter name is not serialized as a field; it is added to SerializationInfo in
    /// GetObjectData and read back by the serialization constructor.
    /// </summary>
    [NonSerialized]
    private String _parameterName;

    #endregion Fields

    #region Constructors and Destructors

    public ActionParameterException(String parameterName, String actionUri, String message) : base(actionUri, message)
    {
      _parameterName = parameterName;
    }

    /// <summary>
    /// Serialization constructor; the runtime calls it when an instance is rebuilt from the data
    /// GetObjectData wrote.
    /// </summary>
    private ActionParameterException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      _parameterName = info.GetString("ParameterName");
    }

    public ActionParameterException(String parameterName, String actionUri, String message, Exception inner) : base(actionUri, message, inner)
    {
      _parameterName = parameterName;
    }

    public ActionParameterException(String parameterName, String actionUri, String message, Exception inner, String creatorInfo) : base(actionUri, message, inner, creatorInfo)
    {
      _parameterName = parameterName;
    }

    public ActionParameterException(ActionParameter parameter, String message) : base(parameter.ParentAction.Uri, message)
    {
      if (parameter != null)
      {
        _parameterName = parameter.Name;
      }
    }

    public ActionParameterException(ActionParameter parameter, String message, Exception inner) : base(parameter.ParentAction.Uri, message, inner)
    {
      if (parameter != null)
      {
        _parameterName = parameter.Name;
      }
    }

    public ActionParameterException(ActionParameter parameter, String message, Exception inner = null, String creatorInfo = null) : base(parameter.ParentAction.Uri, message, inner, creatorInfo)
    {
      if (parameter != null)
      {
        _parameterName = parameter.Name;
      }
    }

    #endregion Constructors and Destructors

    #region Public Properties

    /// <summary>
    /// Adds the parameter name on its own line when one is known. For example, the message "Bad
    /// value" with the name "Count" becomes "Bad value", a newline, then "Parameter: Count".
    /// Without a name, the base message is returned unchanged.
    /// </summary>
    public override String Message
    {
      get
      {
        var baseMessage = base.Message;
        if (!String.IsNullOrEmpty(_parameterName))
        {
          return FormattableString.Invariant($"{baseMessage}{Environment.NewLine}Parameter: {_parameterName}");
        }

        return baseMessage;
      }
    }

    #endregion

    #region Public Methods and Operators

    [System.Security.SecurityCritical]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException(nameof(info));
      }

      // The base data is written first, then the name under the same "ParameterName" key that the
      // serialization constructor reads.
      base.GetObjectData(info, context);
      info.AddValue("ParameterName", _parameterName);
    }

    #endregion Public Methods
  }
}
