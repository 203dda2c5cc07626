using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Utilities
{
    /// <summary>
    /// Shared calculations and loaders of the Measurements module: the pressure means, the overview
    /// table of the last three measurements and a new measurement built from its template.
    /// </summary>
    public static class MeasurementsUtilities
    {
        private static IMeasurementsRepository MeasurementsRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IMeasurementsRepository>();

        private static IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// The plain mean of the two pressures, rounded to whole units.
        /// </summary>
        public static double CalculateMean(double systolic, double diastolic)
        {
            return Math.Round((systolic + diastolic) / 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The mean arterial pressure (the diastolic pressure plus a third of the pulse pressure),
        /// rounded to whole units.
        /// </summary>
        public static double CalculateArteryMean(double systolic, double diastolic)
        {
            return Math.Round(diastolic + (systolic - diastolic) / 3, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Loads the measurements of the template (a measurement template or a combined template) for
        /// the context and lays out the last three as an overview: one section per template, one row
        /// per parameter and one column per measurement, newest first. When the call fails the
        /// overview is empty and titled "Unavailable".
        /// </summary>
        public static async Task<IMeasurementsOverviewTabularData> GetTabularData(HiXObjectReference templateReference, HiXObjectReference contextReference)
        {
            var result = await MeasurementsRepository.GetMeasurementsTabularServiceCaller(templateReference, contextReference, null, null).ExecuteAsync();
            var overview = new MeasurementsOverviewTabularData();
            if (!result.DidExecute || result.Result == null)
            {
                overview.ViewTitle = ResourceService.GetResource("Measurements", "Unavailable");
                return overview;
            }

            var data = result.Result;
            var templates = data.MeasurementCombinedTemplate != null
                ? data.MeasurementCombinedTemplate.Where(t => t != null).ToList()
                : new List<IMeasurementTemplate> { data.MeasurementTemplate }.Where(t => t != null).ToList();
            overview.ViewTitle = data.MeasurementCombinedTemplate?.Description ?? data.MeasurementTemplate?.Description;

            var measurements = (data.Measurements ?? Enumerable.Empty<IHASMeasurements>())
                .OrderByDescending(m => m.MeasurementDateTime)
                .Take(3)
                .ToList();
            overview.ColumnHeaderRowDefinition = new ColumnHeaderRowDefinition
            {
                FirstDate = measurements.Count > 0 ? new ColumnHeader(measurements[0].MeasurementDateTime) : null,
                SecondDate = measurements.Count > 1 ? new ColumnHeader(measurements[1].MeasurementDateTime) : null,
                ThirdDate = measurements.Count > 2 ? new ColumnHeader(measurements[2].MeasurementDateTime) : null,
            };

            foreach (var template in templates)
            {
                var section = new MeasurementsTabularOverviewSection { Title = template.Description };
                foreach (var parameter in template.Parameters ?? Enumerable.Empty<IParameter>())
                {
                    section.Add(new MeasurementsTabularOverviewRow
                    {
                        Name = parameter.Label,
                        Unit = parameter.Unit,
                        FirstValue = CreateCell(measurements.ElementAtOrDefault(0), parameter.Code),
                        SecondValue = CreateCell(measurements.ElementAtOrDefault(1), parameter.Code),
                        ThirdValue = CreateCell(measurements.ElementAtOrDefault(2), parameter.Code),
                    });
                }

                overview.Add(section);
            }

            return overview;
        }

        /// <summary>
        /// The cell of one parameter in one measurement: its value as text ("-" when the measurement
        /// holds none) and the measurement to open when the cell is tapped.
        /// </summary>
        private static IMeasurementsTabularOverviewCell CreateCell(IHASMeasurements measurement, string parameterCode)
        {
            if (measurement == null)
            {
                return new MeasurementsTabularOverviewCell();
            }

            var value = measurement.MeasurementValues?.FirstOrDefault(v => v.Code == parameterCode)?.Value;
            return new MeasurementsTabularOverviewCell
            {
                Text = string.IsNullOrEmpty(value) ? "-" : value,
                ObjectToEdit = measurement,
            };
        }

        /// <summary>
        /// Loads the template (a measurement template, or a combined template for the linked object)
        /// and builds a new, empty measurement from it: one segment per template with a value for
        /// each of its parameters. A parameter that stands in several templates shares one value.
        /// Returns null when the template cannot be loaded.
        /// </summary>
        public static async Task<IMeasurement> GetMeasurement(HiXObjectReference templateReference, HiXObjectReference linkedObjectReference)
        {
            var repository = MeasurementsRepository;
            string title;
            string typeId;
            List<IMeasurementTemplate> templates;
            switch (templateReference?.ClassId)
            {
                case "METINGEN_PARSJABL":
                {
                    var dataTemplate = await repository.IsMeasurementTemplate2AvailableAsync() ? "MeasurementTemplateMobile2" : "MeasurementTemplateMobile";
                    var result = await repository.GetMeasurementTemplateServiceCaller(templateReference, dataTemplate, null).ExecuteAsync();
                    if (!result.DidExecute || result.Result == null)
                    {
                        return null;
                    }

                    title = result.Result.Description;
                    typeId = result.Result.TypeId;
                    templates = new List<IMeasurementTemplate> { result.Result };
                    break;
                }
                case "METINGEN_SJABVERZ":
                {
                    var dataTemplate = await repository.IsMobileTemplate2AvailableAsync() ? "MeasurementCombinedTemplateMobile2" : "MeasurementCombinedTemplateMobile";
                    var result = await repository.GetCombinedTemplateServiceCaller(templateReference, linkedObjectReference, dataTemplate, null).ExecuteAsync();
                    if (!result.DidExecute || result.Result == null)
                    {
                        return null;
                    }

                    title = result.Result.Description;
                    typeId = result.Result.TypeId;
                    templates = result.Result.MeasurementTemplateContentObjects == null
                        ? new List<IMeasurementTemplate>()
                        : result.Result.Where(t => t != null).ToList();
                    break;
                }
                default:
                    return null;
            }

            var measurement = new Measurement { Title = title, TypeId = typeId, TemplateReference = templateReference };
            var sharedValues = new Dictionary<HiXObjectReference, ISharedParameterValue>();
            foreach (var template in templates)
            {
                var segment = new MeasurementViewSegment { Title = template.Description };
                foreach (var parameter in template.Parameters ?? Enumerable.Empty<IParameter>())
                {
                    IParameterValue parameterValue;
                    if (parameter.ParameterReference != null && sharedValues.TryGetValue(parameter.ParameterReference, out var shared))
                    {
                        parameterValue = new ParameterValue(parameter.DisplayOptions, shared)
                        {
                            Name = parameter.ParameterObject.Label,
                            Unit = parameter.ParameterObject.Unit,
                        };
                    }
                    else
                    {
                        parameterValue = repository.GetParameterValueFromParameterAndDisplayOptions(parameter.ParameterObject, parameter.DisplayOptions);
                        measurement.SharedParameterValues.Add(parameterValue.SharedParameterValue);
                        if (parameter.ParameterReference != null)
                        {
                            sharedValues[parameter.ParameterReference] = parameterValue.SharedParameterValue;
                        }
                    }

                    segment.Add(parameterValue);
                }

                measurement.Segments.Add(segment);
            }

            return measurement;
        }
    }
}
