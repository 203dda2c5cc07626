using ZenreNor.Mobile.Modules.Measurements.Publics.Models;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    /// <summary>
    /// Model for displaying and defining the first row of the tabular graph.
    /// </summary>
    public class ColumnHeaderRowDefinition : IColumnHeaderRowDefinition
    {
        public IColumnHeader FirstDate { get; set; }

        public IColumnHeader SecondDate { get; set; }

        public IColumnHeader ThirdDate { get; set; }
    }
}
