/*
 * Exposes the filter choices for the registration list: the location, specialism, practitioner and
 * status collections, plus a default location and default specialisms. Each value is read by
 * casting the field of the same name to the expected type.
 */
using System.Collections.Generic;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Models
{
	[Model("ER_FILTERDAT")]
	public class FilterData : ObjectModel, IFilterData
	{
		public FilterData(ExchangeObject dataSource) : base(dataSource) { }

		public IEnumerable<IObjectModel> Locations
		{
			// This direct cast throws InvalidCastException if the field holds another type. A null
			// value passes through as null.
			get { return (IEnumerable<IObjectModel>)this["Locations"].Value; }
		}

		public IEnumerable<IObjectModel> Specialisms
		{
			get { return (IEnumerable<IObjectModel>)this["Specialisms"].Value; }
		}

		public IEnumerable<IObjectModel> Practitioners
		{
			get { return (IEnumerable<IObjectModel>)this["Practitioners"].Value; }
		}

		public IEnumerable<IObjectModel> Statuses
		{
			get { return (IEnumerable<IObjectModel>)this["Statuses"].Value; }
		}

		public IObjectModel DefaultLocation
		{
			// The default is a single object, while DefaultSpecialisms below is a collection.
			get { return (IObjectModel)this["DefaultLocation"].Value; }
		}

		public IEnumerable<IObjectModel> DefaultSpecialisms
		{
			get { return (IEnumerable<IObjectModel>)this["DefaultSpecialisms"].Value; }
		}
	}
}
