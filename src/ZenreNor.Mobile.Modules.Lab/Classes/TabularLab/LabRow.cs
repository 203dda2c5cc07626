/*
 * Groups LabRowData items under a string key so a list can bind them as an IGrouping.
 */
namespace ZenreNor.Mobile.Modules.Lab.Classes.TabularLab
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public class LabRow : IGrouping<string, LabRowData>
    {
        public List<LabRowData> LabRowData;
        /// <summary>
        /// Only the reference to the list is stored, so later changes to that list show up when the
        /// row is enumerated.
        /// </summary>
        public LabRow(string key, List<LabRowData> labRowData)
        {
            Key = key;
            LabRowData = labRowData;
        }

        public string Key { get; }

        public string SortKey { get; set; }

        public IEnumerator<LabRowData> GetEnumerator()
        {
            return LabRowData.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
