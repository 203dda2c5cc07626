using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.DDR.Publics
{
	/// <summary>
	/// Query options for loading objects: which template and view to use, plus an optional filter
	/// and sort.
	/// </summary>
	public class HasOptions
	{
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public HasOptions()
		{
			// Created here so SortOption is never null; it has a private setter, so callers add
			// items to it instead of replacing it.
			this.SortOption = new SortOptionItems();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the value for the dataTemplate.
		/// </summary>
		public string DataTemplate { get; set; }

		/// <summary>
		/// Gets or sets the value for the viewName.
		/// </summary>
		public string ViewName { get; set; }

		/// <summary>
		/// Gets or sets the value for the filterset (optional).
		/// </summary>
		public FilterSet FilterSet { get; set; }

	    /// <summary>
		/// Gets or sets the value for sort options (optional).
		/// </summary>
		public SortOptionItems SortOption { get; private set; }

		#endregion
	}
}
