/*
 * Lists reports for the report generator. Selecting an item runs the
 * "ReportGenerator/ShowReportView" action link with that item cast to IReport. The parameterless
 * constructor passes false to the base and wires the selection command. The other constructor
 * chains to it and then stores the service caller.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ViewModels
{
    public class ReportsViewModel : BaseReportsViewmodel
    {
        public ReportsViewModel(IServiceCaller resultServiceCaller) : this()
        {
            // Set after the chained constructor has run, so the selection command already exists.
            ResultServiceCaller = resultServiceCaller;
        }

        public ReportsViewModel() : base(false)
        {
            SelectionCommand = new AsyncCommand(async obj => await ShowReportExecute((IReport)obj));
        }

        private async Task ShowReportExecute(object selectedItem)
        {
            await ActionLink.ExecuteAsync($"ReportGenerator/ShowReportView", new object[] { (IReport)selectedItem });
        }
    }
}
