using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.MDC.Models.Filter
{
	/// <summary>
	/// The filter of the patients in planning: one date, the kinds of consultation and the
	/// locations. It starts on today with every kind and location of the filter data selected.
	/// </summary>
	public class MdcRegistrationFilter : Notifier
	{
		private DateTime _selectedDate = DateTime.Today;
		private IEnumerable<IObjectModel> _selectedMdcDefinitions;
		private IEnumerable<IObjectModel> _selectedLocations;

		/// <summary>
		/// Builds the filter options from the filter data.
		/// </summary>
		/// <param name="filterData">The choices of the filters.</param>
		public MdcRegistrationFilter(MdcRegistrationFilterData filterData)
		{
			SelectedMdcDefinitions = filterData?.MdcDefinitions?.ToList();
			SelectedLocations = filterData?.Locations?.ToList();

			var filterGroup = new FilterGroup(string.Empty, FilterType.And);
			AddFilters(filterGroup, filterData);
			FilterGroups = new List<FilterGroup> { filterGroup };
		}

		/// <summary>
		/// Gets the resource service.
		/// </summary>
		protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

		/// <summary>
		/// Gets the filter groups that the view shows.
		/// </summary>
		public IEnumerable<FilterGroup> FilterGroups { get; }

		/// <summary>
		/// Gets or sets the date of the registrations.
		/// </summary>
		public DateTime SelectedDate
		{
			get => _selectedDate;
			set
			{
				_selectedDate = value;
				RaisePropertyChanged(nameof(SelectedDate));
			}
		}

		/// <summary>
		/// Gets or sets the selected kinds of consultation.
		/// </summary>
		public IEnumerable<IObjectModel> SelectedMdcDefinitions
		{
			get => _selectedMdcDefinitions;
			set
			{
				_selectedMdcDefinitions = value;
				RaisePropertyChanged(nameof(SelectedMdcDefinitions));
			}
		}

		/// <summary>
		/// Gets or sets the selected locations.
		/// </summary>
		public IEnumerable<IObjectModel> SelectedLocations
		{
			get => _selectedLocations;
			set
			{
				_selectedLocations = value;
				RaisePropertyChanged(nameof(SelectedLocations));
			}
		}

		/// <summary>
		/// Adds the date, kinds of consultation and locations options; the ids are the names of the
		/// properties they set.
		/// </summary>
		protected virtual void AddFilters(FilterGroup filterGroup, MdcRegistrationFilterData filterData)
		{
			filterGroup.Add(new DateFilterOption(nameof(SelectedDate), ResourceService.GetResource("MDC", "Filter_Date_Title"), string.Empty, selectedObject: SelectedDate, save: false));
			filterGroup.Add(CreateMdcDefinitionsFilterOption(filterData));
			filterGroup.Add(new CollectionFilterOption(nameof(SelectedLocations), ResourceService.GetResource("MDC", "Filter_Locations_Title"), filterData?.Locations, "[Description]", string.Empty, SelectedLocations?.ToList<object>()));
		}

		/// <summary>
		/// Creates the option of the kinds of consultation.
		/// </summary>
		protected CollectionFilterOption CreateMdcDefinitionsFilterOption(MdcRegistrationFilterData filterData)
		{
			return new CollectionFilterOption(nameof(SelectedMdcDefinitions), ResourceService.GetResource("MDC", "Filter_MdcDefinitions_Title"), filterData?.MdcDefinitions, "[Description]", string.Empty, SelectedMdcDefinitions?.ToList<object>());
		}

		/// <summary>
		/// Takes over the values of the changed filters; filters of other ids are ignored.
		/// </summary>
		/// <param name="changedFilters">The changed filters.</param>
		public void SetFilterValues(List<IFilter> changedFilters)
		{
			foreach (var changedFilter in changedFilters)
			{
				switch (changedFilter.Id)
				{
					case nameof(SelectedDate):
						if (changedFilter.SelectedObject is DateTime date)
						{
							SelectedDate = date;
						}
						break;
					case nameof(SelectedMdcDefinitions):
						SelectedMdcDefinitions = (changedFilter.SelectedObject as IEnumerable)?.OfType<IObjectModel>().ToList();
						break;
					case nameof(SelectedLocations):
						SelectedLocations = (changedFilter.SelectedObject as IEnumerable)?.OfType<IObjectModel>().ToList();
						break;
				}
			}
		}
	}
}
