/*
 * Splits one DateTime into a column heading: the date becomes Header and the time of day becomes
 * SubHeader.
 */
using System;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    /// <summary>
    /// Class for the ColumnHeaders in the ColumnHeaderView
    /// </summary>
    public class ColumnHeader : IColumnHeader
    {
        public ColumnHeader(DateTime date)
        {
            Header = date.ToString("dd-MM-yy");
            // HH is the 24-hour clock, so 2:30 PM reads 14:30.
            SubHeader = date.ToString("HH:mm");
        }

        public string Header { get; set; }

        public string SubHeader { get; set; }
    }
}
