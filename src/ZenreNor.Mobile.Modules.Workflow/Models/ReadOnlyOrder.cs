/*
 * Presents a finished order, built from an ExchangeObject, as an IOrder by reading named fields
 * through the indexer. Several values are computed on first read and cached in private fields. A
 * null result is not cached, so it is recomputed on every read. Members that only matter for
 * editable orders return fixed values: IsCompleted is true, while Steps, LinkedObjectId and
 * CurrentTransitionId are null. CreateField wraps "Status" so that State receives an OrderState.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    public class ReadOnlyOrder : ObjectModel, IOrder
    {
        private List<ItemAction> _itemActions;

        public ReadOnlyOrder(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public DateTime StartDateTime => (DateTime)this["StartDatumTijd"].Value;

        /// <summary>
        /// Created empty on first read and then shared, so items added by callers persist.
        /// </summary>
        public List<ItemAction> ItemActions => _itemActions ?? (_itemActions = new List<ItemAction>());

        private IWorkflowData _workflowData;
        public IWorkflowData WorkflowData => _workflowData ?? (_workflowData = (IWorkflowData)this["Workflow"].Value);

        private List<IFlowTransition> _availableUserFlowTransitions;
        /// <summary>
        /// Prefers WorkflowData's transitions, and falls back to the "AvailableUserFlowTransitions"
        /// field when WorkflowData or its list is null.
        /// </summary>
        public List<IFlowTransition> AvailableUserFlowTransitions => _availableUserFlowTransitions ?? (_availableUserFlowTransitions = (this.WorkflowData?.AvailableUserFlowTransitions ?? (IEnumerable<IObjectModel>)this["AvailableUserFlowTransitions"].Value)?.Cast<IFlowTransition>().ToList());

        private List<IPlugin> _plugins;
        /// <summary>
        /// Keeps viewable plugins, newest DateTimeCreated first. For example, three plugins of
        /// which one is not viewable give two, sorted descending. A missing or empty result gives
        /// null.
        /// </summary>
        public List<IPlugin> Plugins => _plugins ?? (_plugins = ((IEnumerable<IObjectModel>)this["Plugins"].Value)?.Cast<IPlugin>().Where(plugin => plugin.IsViewable).ToList() is var res && res?.Any() == true ? res.OrderByDescending(plugin => plugin.DateTimeCreated).ToList() : null);

        public IOrderDefinition Definition => this["Definitie"].Value as IOrderDefinition;

        private IOrderState _state;
        public IOrderState State => _state ?? (_state = (IOrderState)this["Status"].Value);

        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            if (string.Equals(name, "Status", StringComparison.Ordinal))
            {
                // The factory turns the exchange object of "Status" into an OrderState; every
                // other field uses the default creation.
                return new ObjectObjectModelField<IOrderState>(name, field, obj => new OrderState(obj), this);
            }

            return base.CreateField(name, field);
        }

        /// <summary>
        /// Throws if "Orderdefinitienummer" holds a non-string value; PatientId follows the same
        /// rule.
        /// </summary>
        public HiXObjectReference DefinitionId => new HiXObjectReference("ORDERCOM_ORDDEF", (string)this["Orderdefinitienummer"].Value);

        public HiXObjectReference PatientId => new HiXObjectReference("PATIENT_PATIENT", (string)this["Patientnummer"].Value);

        public HiXObjectReference LinkedObjectId => null;

        /// <summary>
        /// Depends on State, so a missing status makes this throw.
        /// </summary>
        public HiXObjectReference StateId => ((IObjectModel)State).ObjectId;

        public HiXObjectReference CurrentTransitionId => null;

        public string FullDescription => this["MetaData.Objectomschrijvingen.OCM"].DisplayValue;

        public string Name => this["Omschrijving"].DisplayValue;

        public bool IsCompleted => true;

        public IEnumerable<IOrderStep> Steps => null;

        public string LastErrorMessage => null; // There is no error message for a final state
    }
}
