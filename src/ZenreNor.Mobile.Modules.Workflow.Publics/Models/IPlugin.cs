/*
 * Describes a plugin as an object model with a singular description, creation time, text content
 * and viewability flag.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using System;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    public interface IPlugin : IObjectModel
    {
        string DescriptionSingular { get; }

        DateTime DateTimeCreated { get; }

        string ContentAsText { get; }

        bool IsViewable { get; }
    }
}
