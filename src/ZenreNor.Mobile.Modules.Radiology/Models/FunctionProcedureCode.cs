using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Models
{
    /// <inheritdoc cref="IFunctionProcedureCode"/>
    internal class FunctionProcedureCode : ObjectModel, IFunctionProcedureCode
    {
        /// <inheritdoc/>
        public FunctionProcedureCode(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc/>
        public IObjectModel Questionnaire => this["Vragenlijst"].Value as IObjectModel;

        /// <summary>
        /// A missing field, a null value or a non-bool value all read as false.
        /// </summary>
        public bool HasMandatoryAnswering => (this["VragenlijstVerplicht"].Value as bool?) ?? false;
    }
}
