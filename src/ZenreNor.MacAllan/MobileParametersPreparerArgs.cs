/*
 * Mobile parameter-preparer arguments. The constructor passes every argument unchanged to
 * ParametersPreparerArgs and adds no state of its own.
 */
using System.Collections.Generic;

namespace ZenreNor.MacAllan
{
    public sealed class MobileParametersPreparerArgs : ParametersPreparerArgs
    {
        public MobileParametersPreparerArgs(IEnumerable<ActionLinkParameter> parameters, ActionLink actionLink, IContext context, bool isPrepareForExecute)
            : base(parameters, actionLink, context, isPrepareForExecute)
        {

        }
    }
}
