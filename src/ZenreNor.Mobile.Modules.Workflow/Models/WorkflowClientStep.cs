/*
 * Wraps a client step whose ElementProcessDataCollection field holds a list of process data
 * records. CreateField wraps each raw item in a WorkflowElementProcessData, so the property can
 * expose the list as typed interfaces.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    internal class WorkflowClientStep : ObjectModel, IWorkflowClientStep
    {
        public WorkflowClientStep(ExchangeObject dataSource) : base(dataSource) { }

        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // ElementProcessData depends on this mapping, because "as" gives null when the field
            // value is not an IEnumerable<IWorkflowElementProcessData>.
            return name switch
            {
                "ElementProcessDataCollection" => new CollectionObjectModelField<IWorkflowElementProcessData>(
                    name, field, (obj) => new WorkflowElementProcessData(obj), this
                ),
                _ => base.CreateField(name, field)
            };
        }

        public IEnumerable<IWorkflowElementProcessData> ElementProcessData => this["ElementProcessDataCollection"].Value as IEnumerable<IWorkflowElementProcessData>;
    }
}
