/*
 * Fetches the date of the last nursing report and formats it as a relative date, returning "-"
 * when the service gives an empty Delphi date. CanGetLastReportDateTimeAsync reports whether that
 * service is available.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Nursing.Repositories;

namespace ZenreNor.Mobile.Modules.Nursing.Utilities
{
    public class NursingReportHelper
    {
        public static async Task<string> GetLastReportDateTimeAsync()
        {
            var lastReportDate = (await NursingReportRepository.Instance.GetDateTimeForLastReportServiceCaller().ExecuteAsync()).Result;

            if (DateTimeUtil.IsEmptyDelphiDate(lastReportDate))
                return "-";
            
            return DateTimeUtil.FormatDate(lastReportDate, DateDisplayFormat.RelativeDate);
        }

        public static async Task<bool> CanGetLastReportDateTimeAsync()
        {
            return await NursingReportRepository.Instance.GetDateTimeForLastReportServiceCaller().IsAvailableAsync();
        }
    }
}
