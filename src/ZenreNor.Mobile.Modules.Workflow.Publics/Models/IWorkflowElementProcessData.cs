/*
 * Ties one workflow element to its workflow activity and the activity parameters that go with it.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    public interface IWorkflowElementProcessData : IObjectModel
    {
        IWorkflowElement Element { get; }

        IWorkflowActivity Activity { get; }

        IEnumerable<IWorkflowActivityParameter> ActivityParameters { get; }
    }
}
