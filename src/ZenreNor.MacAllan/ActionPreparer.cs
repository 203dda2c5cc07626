using ZenreNor.MacAllan.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
  /// <summary>
  /// A base class for preparing parameters for ZenreNor.MacAllan ActionLinks
  /// </summary>
  public abstract class ActionPreparer
  {
    [DebuggerStepThrough]
    internal abstract bool CanPrepareParameter(ActionLinkParameter parameter, ParametersPreparerArgs args);
    [DebuggerStepThrough]
    internal abstract bool PrepareParameter(ActionLinkParameter parameter, ParametersPreparerArgs args);
    [DebuggerStepThrough]
    internal abstract Task<bool> PrepareParameterAsync(ActionLinkParameter parameter, ParametersPreparerArgs args);
    [DebuggerStepThrough]
    internal abstract CanInfo CanPrepareAction(ParametersPreparerArgs args);
    [DebuggerStepThrough]
    internal abstract bool PrepareAction(ParametersPreparerArgs args);
    [DebuggerStepThrough]
    internal abstract Task<bool> PrepareActionAsync(ParametersPreparerArgs args);
  }

  /// <summary>
  /// The base class for ActionPreparers.
  /// </summary>
  /// <typeparam name="TParametersPreparerArgs">The type of <see cref="ParametersPreparerArgs" /> to be used.</typeparam>
  public abstract class ActionPreparer<TParametersPreparerArgs> : ActionPreparer where TParametersPreparerArgs : ParametersPreparerArgs
  {
    private readonly ActionParameterPreparer<TParametersPreparerArgs> _optionalPreparer;
    private readonly ActionParameterPreparer<TParametersPreparerArgs> _fieldPathPreparer;
    private readonly ActionParameterPreparer<TParametersPreparerArgs> _contextPreparer;
    private readonly ActionParameterPreparer<TParametersPreparerArgs> _environmentVariablePreparer;

    protected ActionPreparer(ActionParameterPreparer<TParametersPreparerArgs> optionalPreparer,
      ActionParameterPreparer<TParametersPreparerArgs> fieldPathPreparer,
      ActionParameterPreparer<TParametersPreparerArgs> contextPreparer,
      ActionParameterPreparer<TParametersPreparerArgs> environmentVariablePreparer
      )
    {
      _optionalPreparer = optionalPreparer;
      _fieldPathPreparer = fieldPathPreparer;
      _contextPreparer = contextPreparer;
      _environmentVariablePreparer = environmentVariablePreparer;
    }

    /// <summary>
    /// A custom method to decide whether a parameter can be prepared. 
    /// </summary>
    /// <param name="actionLinkParameter">An <see cref="ActionLinkParameter"/> for an <see cref="ActionParameter"/> with a defined ClassId that is defined by another parameter.</param>
    /// <param name="args">Common information about preparing parameters.</param>
    /// <returns>true when the parameter can be prepared, otherwise false are returned.</returns>
    /// <remarks>
    /// This method is only called when the <paramref name="actionLinkParameter"/>'s action parameter always have an defined ClassId
    /// because of a <see cref="DefineOtherClassIdAttribute"/>.
    /// 
    /// When this method is called, the system has already tried
    /// - The default way of finding parameters using that the action parameters has a 'BelongsToLogic' and the ClassId of that logic
    /// - Using the custom parameter preparer of the action parameter
    /// - Finding a (primary key) field path using the contexts
    /// - Finding an environment variable
    /// - Using the request context which items have a leaf class id that the action parameter is defined by
    /// - Finding an optional parameter as defined in <see cref="OptionalParameterSources"/>
    /// 
    /// This function is not called when <paramref name="actionLinkParameter"/>'s HasValue is true.
    /// </remarks>
    internal virtual bool CustomCanPrepareParameter(ActionLinkParameter actionLinkParameter, TParametersPreparerArgs args)
    {
      return actionLinkParameter.IsClassIdDefinedByOtherParameter && (actionLinkParameter.ContextSearch || actionLinkParameter.CustomPreparer != null || actionLinkParameter.CalculatedAllowNull);
    }
    [DebuggerStepThrough]
    internal override sealed bool CanPrepareParameter(ActionLinkParameter parameter, ParametersPreparerArgs args) => CanPrepareParameter(parameter, (TParametersPreparerArgs)args);
    [DebuggerStepThrough]
    internal override sealed bool PrepareParameter(ActionLinkParameter parameter, ParametersPreparerArgs args) => TryPrepareParameter(parameter, (TParametersPreparerArgs)args);
    [DebuggerStepThrough]
    internal override sealed Task<bool> PrepareParameterAsync(ActionLinkParameter parameter, ParametersPreparerArgs args) => PrepareParameterAsync(parameter, (TParametersPreparerArgs)args);
    [DebuggerStepThrough]
    internal override sealed CanInfo CanPrepareAction(ParametersPreparerArgs args) => CanPrepareActionLinkParameters((TParametersPreparerArgs)args);
    [DebuggerStepThrough]
    internal override sealed bool PrepareAction(ParametersPreparerArgs args) => PrepareActionLinkParameters((TParametersPreparerArgs)args);
    [DebuggerStepThrough]
    internal override sealed Task<bool> PrepareActionAsync(ParametersPreparerArgs args) => PrepareActionLinkParametersAsync((TParametersPreparerArgs)args);

    /// <summary>
    /// Determines whether all action link parameters can be prepared.
    /// </summary>
    /// <param name="args"></param>
    /// <returns><see cref="CanInfo"/> with properties CanPrepare with value true when all parameters can be prepared, otherwise CanPrepare has value false and the CanMessage has text explaining what happened.</returns>
    public virtual CanInfo CanPrepareActionLinkParameters(TParametersPreparerArgs args)
    {
      foreach (var parameter in args.Parameters)
      {
        var canPrepareParameter = CanPrepareParameter(parameter, args);
        if (!canPrepareParameter)
        {
          return new CanInfo(false,
            string.Format(CultureInfo.CurrentCulture,
            Resources.MacAllan_CanPrepare_CannotPrepareParameter, parameter.Name));
        }
      }

      return CanInfo.Yes;
    }

    /// <summary>
    /// Prepares all action link parameters.
    /// </summary>
    /// <returns>true when all action link parameters can be prepared.</returns>
    public virtual bool PrepareActionLinkParameters(TParametersPreparerArgs args)
    {
      var actionLinkParameters = OrderActionLinkParametersParameters(args.Parameters);

      var result = true;
      foreach (var parameter in actionLinkParameters)
      {
        if (!TryPrepareParameter(parameter, args))
        {
          if (args.IsPreparingForExecution)
          {
            return false;
          }

          result = false;
        }
      }

      return result;
    }

    /// <summary>
    /// Prepares all action link parameters async.
    /// </summary>
    /// <returns>true when all action link parameters can be prepared.</returns>
    public virtual async Task<bool> PrepareActionLinkParametersAsync(TParametersPreparerArgs args)
    {
      var orderedActionLinkParameters = OrderActionLinkParametersParameters(args.Parameters);

      var result = true;
      foreach (var actionLinkParameter in orderedActionLinkParameters)
      {
        if (!(await PrepareParameterAsync(actionLinkParameter, args)))
        {
          if (args.IsPreparingForExecution)
          {
            return false;
          }

          result = false;
        }
      }

      return result;
    }

    private bool CanPrepareParameter(ActionLinkParameter actionLinkParameter, TParametersPreparerArgs args)
    {
      if (ParameterValueCanBeCalculated(actionLinkParameter) is bool hasValue) return hasValue;

      if (actionLinkParameter.CustomPreparer is ActionParameterPreparer customPreparer && !customPreparer.IsPreparing)
      {
        using (actionLinkParameter.CustomPreparer.ReentryBlock())
        {
          return customPreparer.CanPrepareParameter(actionLinkParameter, args);
        }
      }

      if (_optionalPreparer.CanPrepareParameter(actionLinkParameter, args)) return true;
      if (actionLinkParameter.FieldPath != null) return _fieldPathPreparer.CanPrepareParameter(actionLinkParameter, args);
      if (actionLinkParameter.EnvironmentVariable != null) return _environmentVariablePreparer.CanPrepareParameter(actionLinkParameter, args);
      if (_contextPreparer.CanPrepareParameter(actionLinkParameter, args)) return true;

      return CustomCanPrepareParameter(actionLinkParameter, args);
    }

    private bool TryPrepareParameter(ActionLinkParameter actionLinkParameter, TParametersPreparerArgs args)
    {
      if (actionLinkParameter.HasValue) return true;

      if (actionLinkParameter.CustomPreparer is ActionParameterPreparer customPreparer && !customPreparer.IsPreparing)
      {
        using (actionLinkParameter.CustomPreparer.ReentryBlock())
        {
          return customPreparer.PrepareParameter(actionLinkParameter, args);
        }
      }

      // default optional parameter
      if (actionLinkParameter.HasValue) return true;

      if (actionLinkParameter.FieldPath != null) return _fieldPathPreparer.TryPrepareParameter(actionLinkParameter, args);
      if (actionLinkParameter.EnvironmentVariable != null) return _environmentVariablePreparer.TryPrepareParameter(actionLinkParameter, args);
      if (_contextPreparer.TryPrepareParameter(actionLinkParameter, args)) return true;
      if (CustomPrepareParameter(actionLinkParameter, args)) return true;
      if (_optionalPreparer.TryPrepareParameter(actionLinkParameter, args)) return true;

      ThrowWhenCannotPrepareParameter(actionLinkParameter, args);

      return false;
    }

    private async Task<bool> PrepareParameterAsync(ActionLinkParameter actionLinkParameter, TParametersPreparerArgs args)
    {
      if (actionLinkParameter.HasValue) return true;

      if (actionLinkParameter.CustomPreparer is ActionParameterPreparer customPreparer && !customPreparer.IsPreparing)
      {
        using (actionLinkParameter.CustomPreparer.ReentryBlock())
        {
          return await customPreparer.PrepareParameterAsync(actionLinkParameter, args);
        }
      }

      // default optional parameter
      if (actionLinkParameter.HasValue) return true;

      if (actionLinkParameter.FieldPath != null) return await _fieldPathPreparer.TryPrepareParameterAsync(actionLinkParameter, args);
      if (actionLinkParameter.EnvironmentVariable != null) return await _environmentVariablePreparer.TryPrepareParameterAsync(actionLinkParameter, args);
      if (await _contextPreparer.TryPrepareParameterAsync(actionLinkParameter, args)) return true;
      if (await CustomPrepareParameterAsync(actionLinkParameter, args)) return true;
      if (await _optionalPreparer.TryPrepareParameterAsync(actionLinkParameter, args)) return true;

      ThrowWhenCannotPrepareParameter(actionLinkParameter, args);

      return false;
    }

    private static void ThrowWhenCannotPrepareParameter(ActionLinkParameter actionLinkParameter, TParametersPreparerArgs args)
    {
      if (args.IsPreparingForExecution && actionLinkParameter.IsClassIdDefinedByOtherParameter && !actionLinkParameter.HasBelongsToLogic)
      {
        var message = FormattableString.Invariant($"Cannot prepare parameter {actionLinkParameter.Name}: Defined ClassId is empty");
        throw new ActionParameterException(actionLinkParameter.Name, args.Uri,
          message, null, args.CreatorInfo);
      }
    }

    internal virtual bool CustomPrepareParameter(ActionLinkParameter actionLinkParameter, TParametersPreparerArgs args) => false;
    internal virtual Task<bool> CustomPrepareParameterAsync(ActionLinkParameter actionLinkParameter, TParametersPreparerArgs args) => Task.FromResult(false);

    private static bool? ParameterValueCanBeCalculated(ActionLinkParameter actionLinkParameter)
    {
      if (!actionLinkParameter.HasValue)
      {
        return null;
      }

      if (actionLinkParameter.Value == null && !actionLinkParameter.CalculatedAllowNull)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Orders the ActionLinkParameters so that they can be prepared in an efficient order
    /// </summary>
    /// <param name="actionLinkParameters"></param>
    /// <returns></returns>
    public static IEnumerable<ActionLinkParameter> OrderActionLinkParametersParameters(IEnumerable<ActionLinkParameter> actionLinkParameters)
    {
      return actionLinkParameters
        .OrderBy(actionLinkParameter => actionLinkParameter.DefineOtherClassIdDepth)
        .ThenBy(actionLinkParameter=>actionLinkParameter.ActionParameter.HasLookup || actionLinkParameter.ActionParameter.HasFilter ? 0 : 1)
        .ThenBy(actionLinkParameter => actionLinkParameter.CustomPreparer != null ? 1 : 0).ToList();
    }
  }
}
