using System;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models
{
    /// <summary>
    /// This interface contains data needed in this plugin for a program blueprint.
    /// Program blueprints contain default start time, default end time and a
    /// description.
    /// This model represents the 'LBL-BPR' data object class.
    /// The plugin defines this data model. The implementer of this plugin should add their
    /// own implementation for this interface and newly interface requirements are added.
    /// </summary>
    public interface IProgramBlueprint : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// This contains the default start time for a program.
        /// </summary>
        DateTime DefaultStartTime { get; }

        /// <summary>
        /// This contains the default end time for a program.
        /// </summary>
        DateTime DefaultEndTime { get; }

        /// <summary>
        /// This contains a program's blueprints description.
        /// </summary>
        string Description { get; }
    }
}
