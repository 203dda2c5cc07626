using System;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models
{
    /// <summary>
    /// This interface contains data needed in this plugin for a program part.
    /// A program part contains a startdatetime and is linked to its
    /// related program.
    /// The plugin defines this data model. The implementer of this plugin should add their
    /// own implementation for this interface and newly interface requirements are added.
    /// </summary>
    public interface IProgramPart : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Contains the program this part belongs to.
        /// </summary>
        IProgram Program { get; }

        /// <summary>
        /// Contains the start date and time of this program part.
        /// </summary>
        DateTime StartDateTime { get; }
    }
}
