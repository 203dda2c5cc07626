using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    /// <summary>
    /// Represents an OrderDefinition
    /// A value of this type is also validatable because the object reference value is validatable.
    /// </summary>
    public interface IOrderDefinition : IObjectModel
    {
        string Name { get; }
        /// <summary>
        /// Icon is looked up from this key; if the key is null or not cached, the default image is
        /// used.
        /// </summary>
        string IconKey { get; }
        /// <summary>
        /// Retrieve the icon from the ImageCacheManager by the IconKey-property; using the IObjectModel.Lookup implementation of the ImageRepository!
        /// When the IconKey is null or not found in the cache, the default value of IOrderDefinition will be used.
        /// </summary>
        ImageValue Icon { get; }
        bool HasFreeDescription { get; }
        /// <summary>
        /// Activity whose parameter object holds the order fields for this definition.
        /// </summary>
        IWorkflowActivity OrderFieldActivity { get; }
        /// <summary>
        /// When true, the recurrence starts without a user action.
        /// </summary>
        bool AutoStartRecurrence { get; }
    }
}
