/*
 * One user-input definition of a report; FieldName is the key linking a filter option to its
 * posted value.
 */
namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models
{
    public interface IUserReportValue
    {
        string Name { get; }
        string FieldName { get; }
        int FieldType { get; }
        string ClassId { get; }
        string GroupName { get; }
        bool IsMandatory { get; }
        object DefaultValue { get; }
    }
}
