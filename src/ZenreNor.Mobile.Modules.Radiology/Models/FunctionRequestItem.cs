using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Models
{
    /// <summary>
    /// An item of a function request as the node tree shows it: a picked procedure code or node
    /// group, with the items below it.
    /// </summary>
    internal class FunctionRequestItem : ObjectModel, INodeContentObject
    {
        private INodeObject _nodeObject;

        /// <inheritdoc/>
        public FunctionRequestItem(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Child items are built as function request items, the procedure code as a
        /// <see cref="FunctionProcedureCode"/> and a group through the node tree repository.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "Kinderen":
                    return new CollectionObjectModelField<INodeContentObject>(name, field, obj => new FunctionRequestItem(obj), this);
                case "Verrichting":
                    return new ObjectObjectModelField<INodeObject>(name, field, obj => new FunctionProcedureCode(obj), this);
                case "Groep":
                    return new ObjectObjectModelField<INodeObject>(name, field, obj => RepositoryService.GetRepository<INodeTreeRepository>().GetNodeGroupFromExchangeObject(obj), this);
            }

            return base.CreateField(name, field);
        }

        /// <summary>
        /// The procedure code when the item has one, else its node group; cached once found.
        /// </summary>
        public INodeObject NodeObject
        {
            get
            {
                if (_nodeObject == null)
                {
                    var procedureCode = this["Verrichting"].Value as INodeObject;
                    _nodeObject = procedureCode != null && !procedureCode.ObjectId.IsVoid
                        ? procedureCode
                        : this["Groep"].Value as INodeObject;
                }

                return _nodeObject;
            }
        }

        /// <inheritdoc/>
        public bool HasChildren => Children?.Any() ?? false;

        /// <inheritdoc/>
        public IEnumerable<INodeContentObject> Children => (IEnumerable<INodeContentObject>)this["Kinderen"].Value;

        /// <inheritdoc/>
        public bool IsPendingDeletion => (this["IsPendingDeletion"].Value as bool?) ?? false;

        /// <inheritdoc/>
        public bool HasMandatoryAnswering => NodeObject?.HasMandatoryAnswering ?? false;

        /// <inheritdoc/>
        public bool IsQuestionnaireAnswered => (this["IsQuestionnaireAnswered"].Value as bool?) ?? false;

        /// <inheritdoc/>
        public IObjectModel Questionnaire => NodeObject?.Questionnaire;

        /// <inheritdoc/>
        public IObjectModel AnswerSet => this["Beantwoording"].Value as IObjectModel;

        /// <inheritdoc/>
        public IObjectModel LinkedObjectForQuestionnaire => NodeObject;
    }
}
