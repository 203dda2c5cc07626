/*
 * Fills an optional parameter with its default value. CanPrepareParameter accepts only optional
 * link parameters, and PrepareParameter assigns DefaultValue and reports success. The async form
 * runs the synchronous work and wraps its result in a completed task.
 */
namespace ZenreNor.MacAllan
{
  using System;
  using System.Threading.Tasks;

  internal sealed class ActionParameterOptionalPreparer<TParameterPreparerArgs> : ActionParameterPreparer<TParameterPreparerArgs> where TParameterPreparerArgs : ParametersPreparerArgs
  {
    public override Boolean CanPrepareParameter(ActionLinkParameter actionLinkParameter, TParameterPreparerArgs args) => actionLinkParameter.IsOptional;

    public override Boolean PrepareParameter(ActionLinkParameter actionLinkParameter, TParameterPreparerArgs args)
    {
      actionLinkParameter.SetValue(actionLinkParameter.DefaultValue);
      return true;
    }

    public override Task<Boolean> PrepareParameterAsync(ActionLinkParameter actionLinkParameter, TParameterPreparerArgs args) => Task.FromResult(PrepareParameter(actionLinkParameter, args));
  }
}
