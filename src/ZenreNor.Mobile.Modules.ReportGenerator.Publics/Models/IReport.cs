/*
 * Describes a report that can be validated and exposes the user-input definitions ReportFilter
 * turns into filter options and post values.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models
{
    public interface IReport : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        string Description { get; }
        string ParamLogic { get; }
        string ResultClassId { get; }
        bool HasUserReportValues { get; }
        IEnumerable<IUserReportValue> UserReportValues { get; }
    }
}
