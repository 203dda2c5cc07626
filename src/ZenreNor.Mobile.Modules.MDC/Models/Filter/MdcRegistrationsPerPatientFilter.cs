using ZenreNor.Mobile.Core.Filtering;

namespace ZenreNor.Mobile.Modules.MDC.Models.Filter
{
	/// <summary>
	/// The filter of the registrations of the selected patient: only the kinds of consultation.
	/// </summary>
	public class MdcRegistrationsPerPatientFilter : MdcRegistrationFilter
	{
		/// <summary>
		/// Builds the filter option from the filter data.
		/// </summary>
		/// <param name="filterData">The choices of the filter.</param>
		public MdcRegistrationsPerPatientFilter(MdcRegistrationFilterData filterData) : base(filterData)
		{
		}

		/// <summary>
		/// Adds only the option of the kinds of consultation.
		/// </summary>
		protected override void AddFilters(FilterGroup filterGroup, MdcRegistrationFilterData filterData)
		{
			filterGroup.Add(CreateMdcDefinitionsFilterOption(filterData));
		}
	}
}
