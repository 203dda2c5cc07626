using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models
{
    /// <summary>
    /// This interface contains data needed in this plugin for a program resource map.
    /// A program resource map contains references to the program in which it has
    /// been scheduled in.
    /// This model represents the 'LBL-RMAP' data object class.
    /// The plugin defines this data model. The implementer of this plugin should add their
    /// own implementation for this interface and newly interface requirements are added.
    /// </summary>
    public interface IProgramResourceMap : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Contains the program that is associated with this program resource map.
        /// </summary>
        IProgram Program { get; }
    }
}
