/*
 * Model for one node of a lab order tree. CreateField gives its children, test, content and group
 * fields typed models, with children built again as LabTest, so the tree nests. NodeObject picks
 * the test, or else the group, and the questionnaire properties answer through that node and the
 * test content.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Repositories;
using System.Linq;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    /// <inheritdoc />
    public class LabTest : ObjectModel, ILabTest
    {
        public LabTest(ExchangeObject dataSource) : base(dataSource)
        {

        }

        /// <summary>
        /// Children become LabTest nodes and the test becomes a LabOrderTest. The group is not
        /// built here but fetched from the node tree repository for each wrapped object.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "Kinderen":
                    return new CollectionObjectModelField<INodeContentObject>(name, field, obj => new LabTest(obj), this);
                case "Test":
                    return new ObjectObjectModelField<INodeObject>(name, field, obj => new LabOrderTest(obj), this);
                case "TestInhoud":
                    return new ObjectObjectModelField<ILabTestContent>(name, field, obj => new LabTestContent(obj), this);
                case "Groep":
                    return new ObjectObjectModelField<INodeObject>(name, field, obj => RepositoryService.GetRepository<INodeTreeRepository>().GetNodeGroupFromExchangeObject(obj), this);
            }

            return base.CreateField(name, field);
        }

        /// <inheritdoc />
        public ILabOrderTest Test => (ILabOrderTest) this["Test"].Value;

        public ILabTestContent LabTestContent => (ILabTestContent) this["TestInhoud"].Value;

        /// <summary>
        /// The pending deletion flag is read only for the draft template named here. For any other
        /// template this is false without touching the field.
        /// </summary>
        public bool IsPendingDeletion => DataSource.DataTemplate == "LabOrderItemDraftTemplateV2" && (bool) this["IsPendingDeletion"].Value;
        /// <inheritdoc />
        public bool HasChildren => Children?.Any() ?? false;

        /// <inheritdoc />
        public IEnumerable<INodeContentObject> Children => (IEnumerable<INodeContentObject>) this["Kinderen"].Value;

        private INodeObject _nodeObject;
        /// <summary>
        /// Computed once and cached. A test with a non-void ObjectId wins, otherwise the group
        /// field is used, so a group node has a void test reference.
        /// </summary>
        public INodeObject NodeObject
        {
            get
            {
                if (_nodeObject == null)
                {
                    var test = (INodeObject) this["Test"].Value;
                    if (!test.ObjectId.IsVoid)
                    {
                        _nodeObject = test;
                    }
                    else
                    {
                        _nodeObject = (INodeObject) this["Groep"].Value;
                    }
                }

                return _nodeObject;
            }
        }

        /// <summary>
        /// False when no node object was found.
        /// </summary>
        public bool HasMandatoryAnswering => NodeObject?.HasMandatoryAnswering ?? false;

        public IObjectModel AnswerSet => LabTestContent?.AnswerSet;

        public bool IsQuestionnaireAnswered => LabTestContent?.IsQuestionnaireAnswered ?? false;

        public IObjectModel LinkedObjectForQuestionnaire => NodeObject;

        public IObjectModel Questionnaire => NodeObject.Questionnaire;

    }
}
