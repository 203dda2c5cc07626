/*
 * Defines a header row of three column headers, one per date column.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IColumnHeaderRowDefinition
    {
        IColumnHeader FirstDate { get; }

        IColumnHeader SecondDate { get; }

        IColumnHeader ThirdDate { get; }
    }
}
