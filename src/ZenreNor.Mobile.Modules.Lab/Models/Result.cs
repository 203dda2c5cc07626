using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    /// <inheritdoc />
    [ZenreNor.Mobile.Core.Data.Model("LAB_HUIDIGE_UITSLAG")]
    internal sealed class Result : ObjectModel, IResult
    {
        /// <inheritdoc />
        public Result(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public IExamination Examination => (IExamination)this["AanvraagObject"].Value;

        /// <inheritdoc />
        public ILabTestObject LabTest => (ILabTestObject) this["BepalingObject"].Value;

        /// <inheritdoc />
        public string ResultValue => this["Uitslag"].DisplayValue;

        /// <inheritdoc />
        public double NumericResultValue => (double)this["UitslagAlsGetal"].Value;

        /// <inheritdoc />
        public string LimitFlag => this["Grensflag"].DisplayValue;

        /// <inheritdoc />
        public string EdgeValue => this["Grensval"].DisplayValue;

        /// <inheritdoc />
        public string Comment => (string)this["Comment"].Value;

        /// <inheritdoc />
        public bool ShowMemo => !string.IsNullOrWhiteSpace(Comment);
    }

}
