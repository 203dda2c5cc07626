using System;
using PlatformServices = ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Associates the decorated class with identifier
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class ModelAttribute : Attribute
    {
        /// <summary>
        /// Instantiates a new instance of the <see cref="ModelAttribute"/> class
        /// </summary>
        /// <param name="classId">The identifier for which the decorated represents associated object</param>
        public ModelAttribute(string classId)
        {
            // The class id is the registry key, so it is required; DataTemplate may stay null and
            // then means the default template.
            ClassId = classId ?? throw new ArgumentNullException(nameof(classId));
        }

        /// <summary>
        /// Class identifier
        /// </summary>
        public string ClassId { get; }

        /// <summary>
        /// The data template
        /// </summary>
        public string DataTemplate { get; set; }
    }
}
