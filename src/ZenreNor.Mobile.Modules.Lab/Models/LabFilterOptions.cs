/*
 * Plain settable holder for the lab filter choices: the selected template, the chart toggle and
 * the examination limit.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    public class LabFilterOptions : ILabFilterOptions
    {
        public IObjectModel SelectedTemplate { get; set; }

        public bool IsChartEnabled { get; set; }

        public int MaxNumberOfExaminations { get; set; }
    }
}
