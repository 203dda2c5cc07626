/*
 * Builds the data behind one lab test row. It keeps the test and uses the result with the latest
 * extraction time for the reference text. When charts are enabled, it also builds a
 * ChartDataProvider over all results for the given date window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Resources;

namespace ZenreNor.Mobile.Modules.Lab.Classes.TabularLab
{
    internal class TabularRow : Notifier, ITabularRowProvider
    {
        private IResult _lastResult;
        private ILabTestObject _labTest;
        private ChartDataProvider _chartDataProvider;

        public ILabTestObject LabTest
        {
            get { return _labTest; }
            set
            {
                _labTest = value;
                RaisePropertyChanged(nameof(LabTest));
            }
        }

        public string ReferenceValue
        {
            get
            {
                // Follows the same rule as LabRowData.ReferenceValue, but reads the latest
                // result's EdgeValue and the test's UnstructuredUnit.
                return _lastResult.EdgeValue == Strings.EdgeValue_None
                    ? LabTest.UnstructuredUnit
                    : _lastResult.EdgeValue + " " + LabTest.UnstructuredUnit;
            }
        }

        public ChartDataProvider ChartDataProvider
        {
            get { return _chartDataProvider; }
            set
            {
                _chartDataProvider = value;
                RaisePropertyChanged(nameof(ChartDataProvider));
            }
        }

        /// <summary>
        /// The value comes from the test's ObjectId, so rows built for the same test give equal
        /// values.
        /// </summary>
        public int HashCode => LabTest.ObjectId.GetHashCode();

        public TabularRow(ILabTestObject labTest, List<IResult> results, DateTime examinationStartDate,
            DateTime examinationEndDate, bool isChartEnabled)
        {
            LabTest = labTest;

            // OrderBy keeps the input order for equal times, so of several results with the latest
            // time, the one last in the list is chosen. An empty list makes Last throw.
            _lastResult = results.OrderBy(x => x.Examination.ExtractionDateTime).Last();
            // When charts are disabled, ChartDataProvider stays null.
            if (isChartEnabled)
                this.ChartDataProvider = new ChartDataProvider(results, _lastResult, examinationStartDate, examinationEndDate);
        }
    }
}
