/*
 * Holds the captions for three date columns, and each slot stays null until it is set.
 */
namespace ZenreNor.Mobile.Modules.Lab.Classes.TabularLab
{
    public class ColumnHeaderRowDefinition
    {
        public ColumnHeader FirstDate { get; set; }
        public ColumnHeader SecondDate { get; set; }
        public ColumnHeader ThirdDate { get; set; }
    }
}
