/*
 * Builds one lab examination from its exchange object, with its extraction moment and a list of
 * results taken from the nested result collection. Both constructors fill the results at
 * construction time, so Results is ready as soon as the object exists. The first constructor reads
 * the moment from the data fields. The second takes a moment the caller has already worked out.
 * The integer indexer looks up a result by the hash code of its lab test.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    [Model("LAB_L_AANVRG")]
    [Model("LAB_L_AANVRG2")]
    [Model("LAB_L_AANVRG3")]
    [Model("LAB_L_AANVRG4")]
    [Model("LAB_L_AANVRG5")]
    public class Examination : ObjectModel, IExamination
    {
        public Examination(ExchangeObject dataSource) : base(dataSource)
        {
            // The date and the time of the extraction arrive as two separate fields, so they are
            // merged here.
            ExtractionDateTime = GetExtractionDateTime();
            InitializeResults();
        }

        public Examination(ExchangeObject dataSource, DateTime extractionDateTime) : base(dataSource)
        {
            ExtractionDateTime = extractionDateTime;
            InitializeResults();
        }

        public DateTime ExtractionDateTime { get; set; }

        public string Comment => (string)this["COMMENT"].Value;

        public bool ShowMemo => !string.IsNullOrWhiteSpace(Comment);

        public List<IResult> Results { get; set; }

        public DateTime GetExtractionDateTime()
        {
            DateTime date = (DateTime)this["AfDatum"].Value;
            DateTime time = (DateTime)this["AfTijd"].Value;
            // Only the calendar date of the first field and the clock time of the second are used.
            // A date field on some day and a time field at 14:05:30 give that day at 14:05:30, and
            // milliseconds are dropped.
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
        }

        private void InitializeResults()
        {
            Results = new List<IResult>();
            foreach (var result in DataSource.GetValue<ExchangeCollection>(true, "LabUitslagColl"))
            {
                Results.Add(new Result(result));
            }
        }

        /// <summary>
        /// Returns an EmptyResultValue rather than null when no result's lab test hash matches, so
        /// a grid cell can always be filled.
        /// </summary>
        public IResult this[int hashCode] => Results.FirstOrDefault(x => x.LabTest.GetHashCode() == hashCode) ?? new EmptyResultValue();
    }
}
