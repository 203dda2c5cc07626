/*
 * Turns a report's user-input definitions into filter options and later turns the chosen values
 * back into post values keyed by field name. Both Init methods share one builder that walks
 * UserReportValues in order and picks an option type per field type; reference fields first fetch
 * lookup data through a caller-supplied factory or the report repository. GetFilterValues does the
 * reverse, matching each filter by Id against a FieldName and mapping the field type to a
 * PostValueFieldType. No state is kept between calls, so the same report must be passed both ways
 * for the field names to line up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using static ZenreNor.PlatformServices.Shared.SharedConstants;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Filtering
{
    public static class ReportFilter
    {
        /// <summary>
        /// Passes the factory through so every Reference and ReferenceList field gets its lookup
        /// from the caller rather than from the report repository.
        /// </summary>
        public static async Task<IEnumerable<FilterGroup>> InitFiltersWithExternalLookUpAsync(IReport report, HiXObjectReference parameter,
            ReportExecutionType executionType,
            Func<IReport, HiXObjectReference, IUserReportValue, ReportExecutionType, IServiceCaller<IEnumerable<IObjectModel>>> getExternLookUpServiceCaller)
        {
            return await InternalInitFiltersAsync(report, parameter, executionType, getExternLookUpServiceCaller);
        }

        /// <summary>
        /// Passing null for the factory makes GetLookupAsync fall back to the report repository for
        /// every lookup.
        /// </summary>
        public static async Task<IEnumerable<FilterGroup>> InitFiltersAsync(IReport report, HiXObjectReference parameter,
            ReportExecutionType executionType)
        {
            return await InternalInitFiltersAsync(report, parameter, executionType, null);
        }

        private static async Task<IEnumerable<FilterGroup>> InternalInitFiltersAsync(IReport report, HiXObjectReference parameter,
            ReportExecutionType executionType,
            Func<IReport, HiXObjectReference, IUserReportValue, ReportExecutionType, IServiceCaller<IEnumerable<IObjectModel>>> getExternLookUpServiceCaller)
        {
            var filter = new List<FilterGroup>();

            // A report without user values yields an empty list, not an empty group; otherwise all
            // options land in one single group.
            if (report.HasUserReportValues)
            {
                var filterGroup = new FilterGroup();

                foreach (var userInput in report.UserReportValues)
                {

                    // FieldName becomes the option Id, which GetFilterValues later matches against
                    // to read the chosen value back.
                    var ids = userInput.FieldName;

                    // Field types without a case add no option, so such a field is simply absent
                    // from the group.
                    switch (userInput.FieldType)
                    {
                        case TpcFields.Integer:
                            filterGroup.Add(new NumericEntryFilterOption(ids, userInput.Name, "", typeof(int), (int?)userInput.DefaultValue,
                                userInput.IsMandatory));
                            break;
                        case TpcFields.String:
                        case TpcFields.StringMemo:
                            filterGroup.Add(new EntryFilterOption(ids, userInput.Name, "", null, (string)userInput.DefaultValue,
                                userInput.IsMandatory));
                            break;
                        case TpcFields.Boolean:
                            filterGroup.Add(new BooleanFilterOption(ids, userInput.Name, "", (bool?)userInput.DefaultValue,
                                isRequired: userInput.IsMandatory));
                            break;
                        case TpcFields.Date:
                            // A default equal to the empty sentinel that DateTimeUtil recognizes
                            // is shown as no date instead of that sentinel value.
                            var defaultDate = !DateTimeUtil.IsEmptyDelphiDateTime(((DateTime?)userInput.DefaultValue).Value)
                                ? (DateTime?)userInput.DefaultValue
                                : null;
                            filterGroup.Add(new EmptyDateTimeFilterOption(ids, userInput.Name, "", null, defaultDate, userInput.IsMandatory));
                            break;
                        case TpcFields.Double:
                            filterGroup.Add(new NumericEntryFilterOption(ids, userInput.Name, "", typeof(double), (double?)userInput.DefaultValue,
                                userInput.IsMandatory));
                            break;
                        case TpcFields.Reference:
                            // Lookups run one after another, each awaited before the next field is
                            // handled; Item1 is the pager and Item2 the display-field array.
                            var reLu = await GetLookupAsync(report, parameter, userInput, executionType, getExternLookUpServiceCaller);
                            filterGroup.Add(new ObjectFilterOption(ids, userInput.Name, reLu.Item1, reLu.Item2, "", userInput.DefaultValue,
                                isRequired: userInput.IsMandatory));
                            break;
                        case TpcFields.ReferenceList:
                            var llu = await GetLookupAsync(report, parameter, userInput, executionType, getExternLookUpServiceCaller);
                            // Only an ObjectModel array default is carried over, as a
                            // List<object>; any other default type gives a null preselection.
                            var list = (userInput.DefaultValue as ObjectModel[])?.Cast<object>().ToList();
                            filterGroup.Add(new CollectionFilterOption(ids, userInput.Name, llu.Item1, llu.Item2, "", list, isRequired: userInput.IsMandatory));
                            break;
                        case TpcFields.DateFilter:
                            var dateFilter = GetDateFilterOption(ids, userInput);
                            filterGroup.Add(dateFilter);
                            break;
                        case TpcFields.Time:
                            // Unlike the Date case, DefaultValue is unboxed directly as DateTime;
                            // a non-empty default such as 14:30 on any day becomes the time span
                            // 14:30:00, while the empty sentinel becomes null.
                            var defaultTimespan = !DateTimeUtil.IsEmptyDelphiDateTime((DateTime)userInput.DefaultValue)
                                ? ((DateTime)userInput.DefaultValue).TimeOfDay
                                : (TimeSpan?) null;
                            filterGroup.Add(new EmptyTimeFilterOption(ids, userInput.Name,"",null, defaultTimespan, userInput.IsMandatory));
                        break;
                    }
                }
                filter.Add(filterGroup);
            }
            return filter;
        }

        /// <summary>
        /// Builds a date option whose label gets a localized suffix when the field belongs to a
        /// group, and whose sentinel default is cleared.
        /// </summary>
        private static EmptyDateFilterOption GetDateFilterOption(string ids, IUserReportValue userInput)
        {
            var name = userInput.Name;
            var defaultDate = (DateTime?)userInput.DefaultValue;

            if (!string.IsNullOrEmpty(userInput.GroupName))
            {
                var resourceService = ServiceLocator.Default.GetService<IResourceService>();

                // Only the FieldName suffix decides the text: a grouped field named Period ending
                // in .BEGIN gets the From resource appended after a space; a suffix other than
                // .BEGIN or .EIND leaves the name unchanged.
                if (userInput.FieldName.EndsWith(".BEGIN"))
                {
                    name = $"{name} {resourceService.GetResource("ReportGenerator", "Report_DateFilter_From")}";
                }
                else if (userInput.FieldName.EndsWith(".EIND"))
                {
                    name = $"{name} {resourceService.GetResource("ReportGenerator", "Report_DateFilter_UpToAndIncluding")}";
                }
            }

            // Both the date-only and date-time empty checks are applied, so either sentinel yields
            // a date option with no default.
            if (defaultDate != null && (DateTimeUtil.IsEmptyDelphiDate(defaultDate.Value) || DateTimeUtil.IsEmptyDelphiDateTime(defaultDate.Value)))
            {
                defaultDate = null;
            }

            return new EmptyDateFilterOption(ids, name, "", null, defaultDate, userInput.IsMandatory);
        }

        /// <summary>
        /// Returns the lookup pager together with three display-field templates taken from the
        /// first result's available fields.
        /// </summary>
        private static async Task<(IPager<IEnumerable<IObjectModel>>, string[])> GetLookupAsync(IReport report, HiXObjectReference parameter, IUserReportValue userInput, ReportExecutionType executionType,
            Func<IReport, HiXObjectReference, IUserReportValue, ReportExecutionType, IServiceCaller<IEnumerable<IObjectModel>>> getExternLookUpServiceCaller)
        {
            // A supplied factory takes precedence; the repository is only used when none was
            // given.
            var serviceCaller = getExternLookUpServiceCaller == null
                ? GetLookUpServiceCaller(report, parameter, userInput, executionType)
                : getExternLookUpServiceCaller(report, parameter, userInput, executionType);

            var pager = serviceCaller.AsPager();
            // The pager is executed here once, so the first result can be inspected before the
            // option is built.
            var result = await pager.ExecuteAsync();
            var lookups = result.Result;

            if (lookups.Any())
            {
                // Only the first item is inspected, and only when it is an ObjectModel; otherwise
                // the templates stay empty.
                var fields = (lookups.First() as ObjectModel)?.GetAvailableFields(false);
                if (fields != null)
                {
                    // Field names are wrapped in brackets, e.g. available fields Code and Name
                    // give [Code], [Name] and an empty third entry; a single field gives [Code]
                    // followed by two empty strings.
                    var firstField = fields.Count() >= 1 ? $"[{fields.First().FieldName}]" : "";
                    var secondField = fields.Count() >= 2 ? $"[{fields.ElementAt(1).FieldName}]" : "";
                    return (pager, new[] { firstField, secondField, "" });
                }
            }

            // No results, or a first item that is not an ObjectModel, leave all three templates
            // empty.
            return (pager, new[] { "", "", "" });
        }

        /// <summary>
        /// Default lookup source, resolved through the service locator and the report repository on
        /// each call.
        /// </summary>
        private static IServiceCaller<IEnumerable<IObjectModel>> GetLookUpServiceCaller(IReport report, HiXObjectReference parameter, IUserReportValue userInput, ReportExecutionType executionType)
        {
            return ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IReportRepository>()
                .GetInputValueLookup<IObjectModel, ObjectModel>(report,
                    parameter, userInput, executionType);
        }

        /// <summary>
        /// Builds the post values keyed by FieldName, walking the report's definitions rather than
        /// the filters, so filters whose Id matches no field are ignored.
        /// </summary>
        public static Dictionary<string, PostValue> GetFilterValues(IReport report, IEnumerable<IFilter> filterValues)
        {
            var postValues = new Dictionary<string, PostValue>();

            // No filters means an empty dictionary regardless of the report.
            if (filterValues.Count() > 0)
            {
                foreach (var userInput in report.UserReportValues)
                {
                    var ids = userInput.FieldName;
                    // The first filter with a matching Id wins; a field without a matching filter
                    // posts nothing.
                    var item = filterValues.FirstOrDefault(x => x.Id == ids);

                    if (item != null)
                    {
                        var postValueFieldType = DeterminePostValueFieldType(userInput.FieldType);
                        // Field types that DeterminePostValueFieldType does not know post nothing.
                        if (postValueFieldType.HasValue)
                        {
                            switch (postValueFieldType.Value)
                            {
                                case PostValueFieldType.Object:
                                    // With a selection, only its ObjectId is posted; with none,
                                    // control falls through to the generic add below and posts a
                                    // null value.
                                    if (item.SelectedObject != null)
                                    {
                                        postValues.Add(userInput.FieldName,
                                            new PostValue(postValueFieldType.Value, ((ObjectModel)item.SelectedObject).ObjectId));
                                        continue;
                                    }
                                    break;
                                case PostValueFieldType.Collection:
                                    if (item.SelectedObject != null)
                                    {
                                        // A selection that is not a List<object> skips the field
                                        // entirely, unlike a null selection, which falls through
                                        // and posts null.
                                        if (!(item.SelectedObject is List<object> models))
                                        {
                                            continue;
                                        }
                                        // The collection is tagged with the field's ClassId and
                                        // filled with the ObjectId of each selected model in list
                                        // order.
                                        var referenceCollection = new HiXCollectionReference(userInput.ClassId);
                                        models.ForEach(model => referenceCollection.Add(((ObjectModel)model).ObjectId));
                                        postValues.Add(userInput.FieldName,
                                            new PostValue(postValueFieldType.Value,
                                                referenceCollection));
                                        continue;
                                    }
                                    break;
                                case PostValueFieldType.Time:
                                    // The chosen time of day is added to the CSDateTime empty
                                    // date, so a cleared time still posts that empty date rather
                                    // than null.
                                    postValues.Add(userInput.FieldName,
                                        new PostValue(postValueFieldType.Value, item.SelectedObject != null ?
                                            CSDateTime.CSEMPTYDATE + (TimeSpan)item.SelectedObject : CSDateTime.CSEMPTYDATE));
                                    continue;
                            }
                            // Reached for every other type and for Object or Collection fields
                            // with no selection; the raw selected value is posted. Dictionary.Add
                            // throws if two user values share a FieldName.
                            postValues.Add(userInput.FieldName,
                                new PostValue(postValueFieldType.Value, item.SelectedObject));
                        }
                    }

                }
            }

            return postValues;
        }

        /// <summary>
        /// Maps a field type to its post type; StringMemo posts as Memo although it is built as a
        /// plain entry, and DateFilter posts as DateTime.
        /// </summary>
        private static PostValueFieldType? DeterminePostValueFieldType(int fieldType)
        {
            switch (fieldType)
            {
                case TpcFields.Integer:
                    return PostValueFieldType.Integer;
                case TpcFields.String:
                    return PostValueFieldType.String;
                case TpcFields.Boolean:
                    return PostValueFieldType.Boolean;
                case TpcFields.Date:
                    return PostValueFieldType.Date;
                case TpcFields.Double:
                    return PostValueFieldType.Float;
                case TpcFields.Reference:
                    return PostValueFieldType.Object;
                case TpcFields.ReferenceList:
                    return PostValueFieldType.Collection;
                case TpcFields.StringMemo:
                    return PostValueFieldType.Memo;
                case TpcFields.DateFilter:
                    return PostValueFieldType.DateTime;
                case TpcFields.Time:
                    return PostValueFieldType.Time;
                default:
                    return null;
            }
        }
    }
}
