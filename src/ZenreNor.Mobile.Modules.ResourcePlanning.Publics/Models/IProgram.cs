using System;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models
{
    /// <summary>
    /// This interface contains data needed in this plugin for program.
    /// The plugin defines this data model. The implementer of this plugin should add their
    /// own implementation for this interface and newly interface requirements are added.
    /// </summary>
    public interface IProgram : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// Contains a description of this program model.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Contains all program parts for this program model.
        /// </summary>
        IProgramPart[] Parts { get; }

        /// <summary>
        /// Contains a program blueprint for this program model.
        /// </summary>
        IProgramBlueprint ProgramBlueprint { get; }

        /// <summary>
        /// Contains the start date and time for this program.
        /// </summary>
        DateTime StartDateTime { get; }

        /// <summary>
        /// Contains the end date and end time for this program.
        /// </summary>
        DateTime EndDateTime { get; }

        /// <summary>
        /// Contains possible memo's written for this program.
        /// </summary>
        string Memo { get; }
    }
}
