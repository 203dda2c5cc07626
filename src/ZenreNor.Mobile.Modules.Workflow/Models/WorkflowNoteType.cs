/*
 * Wraps a note type record and exposes its Omschrijving field as Description, or null when that
 * field is not a string.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    public class WorkflowNoteType : ObjectModel, IWorkflowNoteType
    {
        public WorkflowNoteType(ExchangeObject dataSource) : base(dataSource) { }

        public string Description => this["Omschrijving"].Value as string;
    }
}
