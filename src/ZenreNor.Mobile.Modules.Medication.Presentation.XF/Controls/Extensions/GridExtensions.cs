/*
 * Adds rows and columns to a Xamarin.Forms Grid one at a time, and places a child at a given cell
 * and span.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Extensions
{
    public static class GridExtensions
    {
        /// <summary>
        /// Each new row is one unit of the given type. For example, Star rows share the space
        /// equally, Absolute gives a row one unit high, and Auto sizes the row to its content.
        /// </summary>
        public static void AddRow(this Grid grid, GridUnitType gridUnitType)
        {
            var row = new RowDefinition { Height = new GridLength(1, gridUnitType) };
            grid.RowDefinitions.Add(row);
        }

        public static void AddColumn(this Grid grid, GridUnitType gridUnitType)
        {
            var column = new ColumnDefinition { Width = new GridLength(1, gridUnitType) };
            grid.ColumnDefinitions.Add(column);
        }

        public static void AddChild(this Grid grid, int row, int rowSpan, int column, int columnSpan, View child)
        {
            // A null child is ignored, so callers can pass factory results that may be null.
            if (child == null)
            {
                return;
            }

            Grid.SetRowSpan(child, rowSpan);
            Grid.SetColumnSpan(child, columnSpan);
            Grid.SetRow(child, row);
            Grid.SetColumn(child, column);
            grid.Children.Add(child);
        }
    }
}
