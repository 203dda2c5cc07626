using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an OrderActivity.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.ICanBeValidated" />
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IObjectModel" />
    public interface IOrderActivity : IObjectModel
    {
        /// <summary>
        /// Gets the definition id.
        /// </summary>
        /// <value>
        /// The definition id, which is used to retrieve the underlying WorkflowActivity
        /// </value>
        HiXObjectReference DefinitionId { get; }

        /// <summary>
        /// Gets the parameter object id.
        /// </summary>
        /// <value>
        /// The parameter object id.
        /// </value>
        HiXObjectReference ParameterObjectId { get; }

        /// <summary>
        /// Gets the result variable.
        /// </summary>
        /// <value>
        /// The result variable.
        /// </value>
        IOrderVariable ResultVariable { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is questionnaire activity.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is questionnaire activity; otherwise, <c>false</c>.
        /// </value>
        bool IsQuestionnaireActivity { get; }

        /// <summary>
        /// Gets the target.
        /// </summary>
        /// <value>
        /// The target.
        /// </value>
        IViewViewModelPair Target { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has result without target.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has result without target; otherwise, <c>false</c>.
        /// </value>
        bool HasResultWithoutTarget { get; }
    }
}
