/*
 * One cell of the result table. The parameterless constructor marks an empty cell by giving it " -
 * " as its text.
 */
using System;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Classes.TabularLab
{   
    public class ResultData
    {
        public ResultData(string result, DateTime date, string limitFlag)
        {
            this.Result = result;
            this.Date = date;
            this.LimitFlag = limitFlag;
        }

        public ResultData()
        {
            Result = " - ";
        }

        public string Result { get; set; }
        public DateTime Date { get; set; }

        public string LimitFlag { get; set; }

        /// <summary>
        /// True only when a result object is set and its Comment is neither null nor whitespace.
        /// </summary>
        public bool ShowMemo => ResultObject != null && !string.IsNullOrWhiteSpace(ResultObject.Comment);

        public HiXObjectReference RequestId { get; set; }

        public ILabObject ResultObject { get; set; }
    }
}
