/*
 * Wraps a workflow note and its text. It exposes the nested NotitieType record as a typed
 * WorkflowNoteType via CreateField. It also gives a note type description that never comes back
 * empty.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    public class WorkflowNote : ObjectModel, IWorkflowNote
    {
        public WorkflowNote(ExchangeObject dataSource) : base(dataSource) { }

        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            return name switch
            {
                "NotitieType" => new ObjectObjectModelField<IWorkflowNoteType>(
                    name, field, (obj) => new WorkflowNoteType(obj), this
                ),
                _ => base.CreateField(name, field)
            };
        }

        public IWorkflowNoteType WorkflowNoteType => this["NotitieType"].Value as IWorkflowNoteType;
        public string Text => this["Tekst"].Value as string;
        public string NoteTypeDescription
        {
            get
            {
                // This reads the note's own NoteTypeDescription field, not the nested type's
                // Omschrijving. When that field is null, empty or not a string, the localized
                // Note_Title is used instead.
                var description = this["NoteTypeDescription"].Value as string;
                if (string.IsNullOrEmpty(description))
                {
                    description = Strings.Note_Title;
                }
                return description;
            }
        }
    }
}
