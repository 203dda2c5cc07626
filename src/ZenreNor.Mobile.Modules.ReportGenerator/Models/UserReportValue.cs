/*
 * Exposes one report input definition from exchange data as typed values. An entry that is missing
 * or of another type reads as null, 0 or false.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Models
{
    public class UserReportValue : ObjectModel, IUserReportValue
    {
        public UserReportValue(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public string? Name => this[nameof(Name)].Value as string;
        public string? FieldName => this[nameof(FieldName)].Value as string;
        public int FieldType => (this["FieldTypeCodeInt"].Value as int?) ?? 0;
        public string? ClassId => this["ClassID"].Value as string;
        public string? GroupName => this[nameof(GroupName)].Value as string;
        public bool IsMandatory => (this["Mandatory"].Value as bool?) ?? false;

        /// <summary>
        /// The default sits one level down, in the "Value" entry of a nested object. Without that
        /// object the result is null.
        /// </summary>
        public object? DefaultValue => (this["DirectTypedDefaultValue"].Value as ObjectModel)?["Value"].Value;
    }
}
