using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Implementation of an <see cref="Workflow"/> containing ClientSteps and Data.
    /// </summary>
    public class WorkflowProcessData : ObjectModel, IWorkflowProcessData
    {
        /// <summary>
        /// Kept so that DataSourceValidationMessage can read the validation message from the
        /// original exchange object.
        /// </summary>
        private ExchangeObject _dataSource;
        /// <summary>
        /// Create an instance of <see cref="WorkflowProcessData"/> from an <see cref="ExchangeObject"/>
        /// of type DtWorkflow.
        /// </summary>
        /// <param name="dataSource">The exchange object</param>
        public WorkflowProcessData(ExchangeObject dataSource) : base(dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>
        /// ClientSteps and Workflow are wrapped as typed collection and object fields; every other
        /// field falls back to the base handling.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case nameof(ClientSteps):
                    return new CollectionObjectModelField<IWorkflowClientStep>(name, field, (ExchangeObject obj) => new WorkflowClientStep(obj), this);
                case nameof(Workflow):
                    return new ObjectObjectModelField<IWorkflow>(name, field, (ExchangeObject obj) => new Workflow(obj), this);

                default:
                    return base.CreateField(name, field);
            }
        }

        /// <inheritdoc />
        public IEnumerable<IWorkflowClientStep> ClientSteps => this[nameof(ClientSteps)].Value as IEnumerable<IWorkflowClientStep>;

        /// <inheritdoc />
        public IWorkflow Workflow => this[nameof(Workflow)].Value as IWorkflow;

        /// <summary>
        /// <copydoc cref="ExchangeObject.ValidationMessage"/>
        /// </summary>
        public string DataSourceValidationMessage => _dataSource.ValidationMessage;
    }
}
