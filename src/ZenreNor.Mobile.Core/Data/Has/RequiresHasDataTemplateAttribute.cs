using System;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// Attribute that defines the client controller that is required to be generated in order to implement the view.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequiresHasDataTemplateAttribute : Attribute
    {
        /// <summary>
        /// Gets the data template of the client controller.
        /// </summary>
        /// <value>The dataTemplate of the client controller.</value>
        public string DataTemplate { get; }

        /// <summary>
        /// Creates a new instance of the <see cref="RequiresHasDataTemplateAttribute"/> class.
        /// </summary>
        /// <param name="dataTemplate">The data template of the client controller.</param>
        public RequiresHasDataTemplateAttribute(string dataTemplate)
        {
            // A null template is rejected at attribute construction, so consumers can rely on
            // DataTemplate being set.
            DataTemplate = dataTemplate ?? throw new ArgumentNullException(nameof(dataTemplate));
        }
    }
}
