/*
 * Splits one date into a column caption: the day and the culture's month name above, and the
 * 24-hour time below.
 */
namespace ZenreNor.Mobile.Modules.Lab.Classes.TabularLab
{
    using System;

    public class ColumnHeader
    {
        public ColumnHeader(DateTime date)
        {
            Header = date.ToString("dd MMM");
            SubHeader = date.ToString("HH:mm");
        }

        public string Header { get; set; }
        public string SubHeader { get; set; }
    }
}
