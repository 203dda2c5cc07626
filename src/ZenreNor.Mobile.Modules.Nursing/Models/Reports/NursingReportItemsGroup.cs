/*
 * Observable collection of report holders for one date and shift, with both values fixed at
 * construction.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Models.Reports {
	public class NursingReportItemsGroup : System.Collections.ObjectModel.ObservableCollection<BaseReportHolder> {
		public DateTime DateTime { get; }
		public IObjectModel Shift { get; }
		
		public NursingReportItemsGroup(DateTime dateTime, IObjectModel shift, IEnumerable<BaseReportHolder> collection) : base(collection) {
			DateTime = dateTime;
			Shift = shift;
		}
	}
}
