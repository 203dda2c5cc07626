/*
 * Wraps one process data record that ties a workflow element to an activity and that activity's
 * parameters. CreateField maps each of the three fields to a factory that builds the matching
 * model class. The typed properties read those fields back as the interfaces.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    internal class WorkflowElementProcessData : ObjectModel, IWorkflowElementProcessData
    {
        public WorkflowElementProcessData(ExchangeObject dataSource) : base(dataSource) { }

        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Without these cases the fields fall through to the base, and the properties below
            // would get values that "as" cannot convert.
            return name switch
            {
                "Element" => new ObjectObjectModelField<IWorkflowElement>(
                    name, field, (obj) => new WorkflowElement(obj), this
                ),
                "Activity" => new ObjectObjectModelField<IWorkflowActivity>(
                    name, field, (obj) => new WorkflowActivity(obj), this
                ),
                "ActivityParameters" => new CollectionObjectModelField<IWorkflowActivityParameter>(
                    name, field, (obj) => new WorkflowActivityParameter(obj), this
                ),
                _ => base.CreateField(name, field)
            };
        }

        /// <summary>
        /// Each property yields null when its field holds no value of the expected interface type.
        /// </summary>
        public IWorkflowElement Element => this["Element"].Value as IWorkflowElement;
        public IWorkflowActivity Activity => this["Activity"].Value as IWorkflowActivity;
        public IEnumerable<IWorkflowActivityParameter> ActivityParameters => this["ActivityParameters"].Value as IEnumerable<IWorkflowActivityParameter>;
    }
}
