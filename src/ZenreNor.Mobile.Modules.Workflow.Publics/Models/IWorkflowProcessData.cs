/*
 * Holds a workflow together with its client steps and a data source validation message.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Models
{
    public interface IWorkflowProcessData : IObjectModel
    {
        IEnumerable<IWorkflowClientStep> ClientSteps { get; }

        IWorkflow Workflow { get; }

        string DataSourceValidationMessage { get; }
    }
}
