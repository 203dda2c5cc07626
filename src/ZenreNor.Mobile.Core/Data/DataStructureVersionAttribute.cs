using System;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Specifies the data structure version of a class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DataStructureVersionAttribute : Attribute
    {
        /// <summary>
        /// Gets the data structure version of a class.
        /// </summary>
        public int DataStructureVersion { get; }

        /// <summary>
        /// Initializes an instance of the <see cref="DataStructureVersionAttribute"/> class using
        /// the specified data structure version.
        /// </summary>
        /// <param name="dataStructureVersion">The data structure version.</param>
        public DataStructureVersionAttribute(int dataStructureVersion)
        {
            // The value is stored as given; no range is enforced.
            DataStructureVersion = dataStructureVersion;
        }
    }
}
