using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Models
{
    /// <inheritdoc cref="IFunctionRequestField"/>
    internal class FunctionRequestField : ObjectModelField, IFunctionRequestField
    {
        private bool _isVisible = true;

        /// <inheritdoc/>
        public FunctionRequestField(string fieldName, ExchangeField dataSource) : base(fieldName, dataSource)
        {
        }

        /// <summary>
        /// Whether the field is shown on the request.
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The clinical state of the field's lookup whose code is the field's value; picking one
        /// sets the value to its code, the first id of its reference.
        /// </summary>
        public IClinicalState SelectedLookupItem
        {
            get
            {
                return (LookupServiceCaller as IServiceCaller<IEnumerable<IClinicalState>>)?.DataSource?
                    .FirstOrDefault(state => state.ObjectId.ObjectIds[0].ToString() == Value as string);
            }
            set
            {
                Value = value?.ObjectId.ObjectIds[0].ToString();
                RaisePropertyChanged();
            }
        }
    }
}
