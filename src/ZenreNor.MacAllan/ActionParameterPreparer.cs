/*
 * Preparers come in two levels. The non-generic base declares internal abstract members that
 * callers use without knowing the argument type, and the generic subclass exposes typed abstract
 * members and forwards to them through a cast. The static Default members pass straight through to
 * MacAllanEngine.DefaultActionPreparer. ReentryBlock sets IsPreparing until the object it returns
 * is disposed.
 */
namespace ZenreNor.MacAllan
{
  using System;
  using System.Diagnostics;
  using System.Threading.Tasks;

  public abstract class ActionParameterPreparer<TParametersPreparerArgs> : ActionParameterPreparer where TParametersPreparerArgs : ParametersPreparerArgs
  {
    public abstract Boolean CanPrepareParameter(ActionLinkParameter parameter, TParametersPreparerArgs args);

    public abstract Boolean PrepareParameter(ActionLinkParameter parameter, TParametersPreparerArgs args);

    public abstract Task<Boolean> PrepareParameterAsync(ActionLinkParameter parameter, TParametersPreparerArgs args);

    /// <summary>
    /// The explicit cast throws InvalidCastException when args is not a TParametersPreparerArgs.
    /// </summary>
    internal override Boolean CanPrepareParameter(ActionLinkParameter parameter, ParametersPreparerArgs args) => CanPrepareParameter(parameter, (TParametersPreparerArgs)args);
    internal override Boolean PrepareParameter(ActionLinkParameter parameter, ParametersPreparerArgs args) => PrepareParameter(parameter, (TParametersPreparerArgs)args);
    internal override Task<Boolean> PrepareParameterAsync(ActionLinkParameter parameter, ParametersPreparerArgs args) => PrepareParameterAsync(parameter, (TParametersPreparerArgs)args);

    /// <summary>
    /// Returns false both when the preparer declines and when preparation fails, so the caller
    /// cannot tell which happened.
    /// </summary>
    internal Boolean TryPrepareParameter(ActionLinkParameter actionLinkParameter, TParametersPreparerArgs args)
    {
      if (CanPrepareParameter(actionLinkParameter, args))
      {
        return PrepareParameter(actionLinkParameter, args);
      }

      return false;
    }

    internal Task<Boolean> TryPrepareParameterAsync(ActionLinkParameter actionLinkParameter, TParametersPreparerArgs args)
    {
      if (CanPrepareParameter(actionLinkParameter, args))
      {
        return PrepareParameterAsync(actionLinkParameter, args);
      }

      return Task.FromResult(false);
    }
  }

  public abstract class ActionParameterPreparer
  {
    internal abstract Boolean CanPrepareParameter(ActionLinkParameter parameter, ParametersPreparerArgs args);

    internal abstract Boolean PrepareParameter(ActionLinkParameter parameter, ParametersPreparerArgs args);

    internal abstract Task<Boolean> PrepareParameterAsync(ActionLinkParameter parameter, ParametersPreparerArgs args);

    #region Statics

    [DebuggerStepThrough]
    public static Boolean DefaultCanPrepareParameter(ActionLinkParameter parameter, ParametersPreparerArgs args) => MacAllanEngine.DefaultActionPreparer.CanPrepareParameter(parameter, args);

    [DebuggerStepThrough]
    public static Boolean DefaultPrepareParameter(ActionLinkParameter parameter, ParametersPreparerArgs args) => MacAllanEngine.DefaultActionPreparer.PrepareParameter(parameter, args);

    [DebuggerStepThrough]
    public static Task<Boolean> DefaultPrepareParameterAsync(ActionLinkParameter parameter, ParametersPreparerArgs args) => MacAllanEngine.DefaultActionPreparer.PrepareParameterAsync(parameter, args);

    #endregion

    #region ReentryBlock

    internal Boolean IsPreparing { get; private set; }

    /// <summary>
    /// Meant for a using block. IsPreparing is a single flag rather than a count, so disposing any
    /// block clears it, even while an outer block is still open.
    /// </summary>
    internal IDisposable ReentryBlock()
    {
      IsPreparing = true;
      return new Disposable(() => IsPreparing = false);
    }

    private class Disposable : IDisposable
    {
      private readonly Action _action;

      public Disposable(Action action)
      {
        _action = action;
      }

      /// <summary>
      /// Runs the stored action each time Dispose is called, and calling it again simply sets the
      /// flag to false again.
      /// </summary>
      public void Dispose()
      {
        _action();
      }
    }

    #endregion
  }
}
