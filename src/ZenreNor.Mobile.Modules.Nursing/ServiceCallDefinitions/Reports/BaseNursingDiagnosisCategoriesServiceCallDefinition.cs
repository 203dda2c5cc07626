/*
 * Serves as a base for calls that fetch nursing diagnosis categories for a view over a one-day
 * window starting today. It fixes the dates and the view collection at construction and exposes
 * them as cache inputs, while each subclass supplies ExecuteCallAsync and its operation attribute.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	public abstract class BaseNursingDiagnosisCategoriesServiceCallDefinition :
			HasCollectionServiceCallDefinition<INursingServiceAsync>, ISupportsCache {
		public DateTime StartDate { get; }

		public DateTime EndDate { get; }

		public HiXCollectionReference DesiredViewIds { get; }

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.EpisodeContext;

		protected override string ResultClassId { get; } = "VPK_PROBREGCAT";

		public BaseNursingDiagnosisCategoriesServiceCallDefinition( HiXObjectReference desiredViewIds ) {
			// The dates are taken once, at construction. Built at any time on a given day,
			// StartDate is that day at midnight and EndDate is midnight of the following day.
			StartDate = DateTime.Today;
			EndDate = DateTime.Today.AddDays( 1 );

			// Throws ArgumentNullException on a null reference; otherwise it wraps the single
			// reference in a collection that takes its class id from that reference.
			DesiredViewIds = new HiXCollectionReference( ( desiredViewIds ?? throw new ArgumentNullException( nameof( desiredViewIds ) ) ).ClassId ) { desiredViewIds };
		}

		/// <summary>
		/// The cache key holds the view ids and the dates.
		/// </summary>
		IEnumerable<CacheInput> ISupportsCache.Inputs {
			// Because the dates are part of the key, one day's cached categories are not reused on
			// the next day.
			get {
				yield return CacheInput.For( "desiredViewIds", DesiredViewIds );
				yield return CacheInput.For( "startDate", StartDate );
				yield return CacheInput.For( "endDate", EndDate );
			}
		}
	}
}
