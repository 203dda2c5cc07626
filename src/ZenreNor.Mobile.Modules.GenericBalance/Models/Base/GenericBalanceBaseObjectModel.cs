using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Linq;

namespace ZenreNor.Mobile.Modules.GenericBalance.Models.Base {

	/// <summary>
	/// Base object model for generic balance objects
	/// </summary>
	public abstract class GenericBalanceBaseObjectModel : ObjectModel {

		/// <summary>
		/// Null means no explicit override; once set, that value wins over the computed one until
		/// set back to null.
		/// </summary>
		public bool? _readOnly;
		public bool ReadOnly {
			get {
				// Without an override, the object is read-only only when every available field is;
				// with no available fields, All returns true.
				if(!_readOnly.HasValue)
					return GetAvailableFields(false).All(field => field.IsReadOnly);
				return _readOnly.Value;
			}
			set => _readOnly = value;
		}



		/// <summary>
		/// Initializes a new instance of the <see cref="GenericBalanceBaseObjectModel"/> type.
		/// </summary>
		/// <param name="dataSource">The <see cref="ExchangeObject"/> containing the data.</param>
		protected GenericBalanceBaseObjectModel(ExchangeObject dataSource) : base(dataSource) {
		}
	}
}
