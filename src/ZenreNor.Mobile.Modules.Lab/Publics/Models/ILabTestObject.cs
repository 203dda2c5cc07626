using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// A lab test (determination) as the results refer to it.
    /// </summary>
    public interface ILabTestObject : IObjectModel
    {
        /// <summary>
        /// The priority that orders the tests.
        /// </summary>
        string Priority { get; }

        /// <summary>
        /// The unit of the results.
        /// </summary>
        string UnstructuredUnit { get; }

        /// <summary>
        /// The group of the test.
        /// </summary>
        ILabGroup Group { get; }
    }
}
