using System.Collections.Generic;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    [Model("ORDERCOM_FIELDS")]
    internal class ReadOnlyOrderFields : ObjectModel, IReadOnlyOrderFields
    {
        public IEnumerable<IObjectModel> Fields => this["Fields"].Value as IEnumerable<IObjectModel>;

        public ReadOnlyOrderFields(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Converts the <see cref="ExchangeObject"/> to a <see cref="IWorkflowOrderField"/> and fills it with the value of the <see cref="ReadOnlyOrder"/>.
        /// </summary>
        /// <param name="exchangeObject">Exchange object containing settings for the field</param>
        /// <param name="order">Order from which the field value should be filled.</param>
        /// <returns>WorkflowOrderField representing the exchange object.</returns>
        public static IWorkflowOrderField ConvertExchangeObjectToWorkflowOrderField(ExchangeObject exchangeObject, ReadOnlyOrder order)
        {
            var workflowOrderField = CreateWorkflowOrderField(exchangeObject);
            // Calculated fields are returned without a value; only the other types are filled from
            // the order.
            if (workflowOrderField.OrderFieldType != OrderFieldTypes.Calculated)
            {
                // At order level, we have no idea to which variable the Setting is 'linked'.
                // Therefore at this level we only have access to a string value. 
                // Same applies if you want to display the linked object.
                if (workflowOrderField.FieldName == "SettingLinkedObject")
                {
                    // The linked object's value is taken as display text from a separate order
                    // field, not from the field's own name.
                    workflowOrderField.SetValueAsString(order["DisplayValueSettingLinkedObject"].Value as string);
                }
                else
                {
                    // Every other field reads the order value stored under the same name as the
                    // field.
                    var value = order[workflowOrderField.FieldName].Value;
                    workflowOrderField.SetValue(value);
                }
            }
            return workflowOrderField;
        }

        /// <summary>
        /// Creates the workflow order field
        /// </summary>
        /// <param name="exchangeObject">the exchange object holding the field data</param>
        /// <returns>a derived class of <see cref="IWorkflowOrderField"/></returns>
        private static IWorkflowOrderField CreateWorkflowOrderField(ExchangeObject exchangeObject)
        {
            // The field name picks the concrete field type; names not listed fall to the
            // unsupported type.
            var name = exchangeObject.GetField("Veldnaam", true).Value.AsString();

            switch (name)
            {
                case "Aanvrager":
                case "NamensRol":
                case "Ontvanger":
                case "AanvragendeAfdeling":
                case "Locatie":
                case "Setting":
                case "AfwijkendeTBI":
                case "Prioriteit":
                case "Terugkeerpatroon":
                    // Lookup-style fields share one object field type; both extra arguments are
                    // passed as null.
                    return new WorkflowOrderObjectField(exchangeObject, (ILookupProvider)null, null);
                case "SettingLinkedObject":
                    return new WorkflowOrderSettingLinkedObjectField(exchangeObject);
                case "Einddatum":
                case "StartDatum":
                    return new WorkflowOrderDateField(exchangeObject);
                case "EinddatumTijd":
                case "StartDatumTijd":
                    return new WorkflowOrderDateTimeField(exchangeObject);
                case "StartTijd":
                case "Eindtijd":
                    return new WorkflowOrderTimeField(exchangeObject);
                case "Contactnummer":
                case "Seinnummer":
                case "Rapportagenummer":
                case "GewensteDuur":
                case "Omschrijving":
                    return new WorkflowOrderStringField(exchangeObject);
                case "Opmerking":
                    return new WorkflowOrderMemoField(exchangeObject);
                case "DBC":
                    return new WorkflowOrderDBCField(exchangeObject);
                default: 
                    // Unknown names still yield a field, so callers always get a non-null result.
                    return new WorkflowOrderUnsupportedField(exchangeObject);
            }

        }
    }
}
