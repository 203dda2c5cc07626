/*
 * Wraps one activity parameter, a named value whose runtime type is chosen by its ValueType field.
 * The record carries separate ValueAs… fields for each kind of value, and Value picks among them.
 * The CreateField override turns the raw ValueType into the contract enum before any accessor
 * reads it, so the cast in the ValueType property can succeed.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    [Model("ORDERCOM_HANDELINGPARM")]
    internal class WorkflowActivityParameter : ObjectModel, IWorkflowActivityParameter
    {
        public WorkflowActivityParameter(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Convert.ToInt32 accepts a long, a string such as "2" or another convertible value
            // and turns each into int 2, which is then cast to the enum. A null raw value becomes
            // 0. An integer with no enum member is not rejected here.
            return name switch
            {
                "ValueType" => new DynamicObjectModelField<WorkflowContractConstants.WorkflowActivityParameter.ValueType>(name, field.Value.ValueType, (WorkflowContractConstants.WorkflowActivityParameter.ValueType)System.Convert.ToInt32(field.Value.Value)),
                _ => base.CreateField(name, field),
            };
        }

        public string Name => this["Name"].Value as string;
        public WorkflowContractConstants.WorkflowActivityParameter.ValueType ValueType => (WorkflowContractConstants.WorkflowActivityParameter.ValueType)this["ValueType"].Value;

        /// <summary>
        /// Only the accessor that matches ValueType is read, so the other ValueAs… fields may be
        /// absent. An undefined ValueType, or one this switch does not list, gives null.
        /// </summary>
        public object Value => ValueType switch
        {
            WorkflowContractConstants.WorkflowActivityParameter.ValueType.Boolean => ValueAsBoolean,
            WorkflowContractConstants.WorkflowActivityParameter.ValueType.Double => ValueAsFloat,
            WorkflowContractConstants.WorkflowActivityParameter.ValueType.Integer => ValueAsInteger,
            WorkflowContractConstants.WorkflowActivityParameter.ValueType.DateTime => ValueAsDateTime,
            WorkflowContractConstants.WorkflowActivityParameter.ValueType.String => ValueAsString,
            WorkflowContractConstants.WorkflowActivityParameter.ValueType.Collection => ValueAsCsCollection,
            WorkflowContractConstants.WorkflowActivityParameter.ValueType.Object => ValueAsCsObject,
            _ => null
        };

        /// <summary>
        /// These unboxing casts throw if the field is null or holds a different type. The
        /// reference-typed accessors below use "as" and give null instead.
        /// </summary>
        public bool ValueAsBoolean => (bool)this["ValueAsBoolean"].Value;
        public IEnumerable<IObjectModel> ValueAsCsCollection => this["ValueAsCsCollection"].Value as IEnumerable<IObjectModel>;
        public IObjectModel ValueAsCsObject => this["ValueAsCsObject"].Value as IObjectModel;
        public System.DateTime ValueAsDateTime => (System.DateTime)this["ValueAsDateTime"].Value;
        public double ValueAsFloat => (double)this["ValueAsFloat"].Value;
        public int ValueAsInteger => (int)this["ValueAsInteger"].Value;
        public string ValueAsString => this["ValueAsString"].Value as string;
    }
}
