using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Models
{
    /// <summary>
    /// A (draft) function request: its question, clinical data and clinical state are edited here,
    /// and it is the object whose procedure codes the node tree edits.
    /// </summary>
    internal class FunctionRequest : ObjectModel, IFunctionRequest, INodeTreeContextObject
    {
        private const string ClinicalStateFieldName = "KlinischeStatus";

        /// <summary>
        /// The fields edited on the request, in the order they are shown.
        /// </summary>
        private static readonly string[] FieldNames = { "Vraagstelling", "KlinischeGegevens", ClinicalStateFieldName };

        private bool _isClinicalStateFieldVisible = true;
        private IEnumerable<IFunctionRequestField> _fields;

        /// <inheritdoc/>
        public FunctionRequest(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// The fields of the request that it has, filled by <see cref="InitializeFieldsAsync"/>.
        /// </summary>
        public IEnumerable<IFunctionRequestField> Fields
        {
            get { return _fields; }
            private set
            {
                _fields = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The edited fields are made as <see cref="FunctionRequestField"/>s.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            if (FieldNames.Contains(name))
            {
                return new FunctionRequestField(name, field);
            }

            return base.CreateField(name, field);
        }

        /// <summary>
        /// Gives the clinical state field the clinical states to pick from, then lists the fields
        /// the request has; a field missing from the request is left out.
        /// </summary>
        public async Task InitializeFieldsAsync()
        {
            if (this[ClinicalStateFieldName] is FunctionRequestField clinicalStateField)
            {
                clinicalStateField.LookupServiceCaller = RepositoryService.GetRepository<IFunctionRequestRepository>().GetFunctionRequestClinicalStatussesServiceCaller();
                await clinicalStateField.LookupServiceCaller.ExecuteAsync();
                clinicalStateField.IsVisible = _isClinicalStateFieldVisible;
            }

            Fields = FieldNames.Select(name => this[name]).OfType<IFunctionRequestField>().ToList();
        }

        /// <summary>
        /// Shows or hides the clinical state field; the choice also holds when the fields are
        /// initialized later.
        /// </summary>
        public void SetClinicalStateFieldVisible(bool isVisible)
        {
            _isClinicalStateFieldVisible = isVisible;
            if (this[ClinicalStateFieldName] is FunctionRequestField clinicalStateField)
            {
                clinicalStateField.IsVisible = isVisible;
            }
        }
    }
}
