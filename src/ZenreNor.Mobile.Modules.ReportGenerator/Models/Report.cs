/*
 * Wraps a report's exchange data with typed accessors. These cover its description, parameter
 * logic and result class, plus the input definitions the user fills in before running it.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Models
{
    [Model("OVZGEN_OVZGEN")]
    public class Report : ObjectModel, IReport
    {
        /// <summary>
        /// The same key is read in two ways. HasAllExecutionData only checks it for null, while
        /// UserReportValues needs it to hold an ObjectModel array.
        /// </summary>
        private const string HasAllExecutionInputDataKey = "HASInputDefinitions";

        public Report(ExchangeObject dataSource) 
            : base(dataSource)
        {
        }
        
        internal bool HasAllExecutionData => ResultClassId != null && ParamLogic != null && this[HasAllExecutionInputDataKey].Value != null;

        public string? Description => this["Omschrijving"].Value as string;

        public string? ParamLogic => this[nameof(ParamLogic)].Value as string;

        public string? ResultClassId => this["ResultaatClassID"].Value as string;

        /// <summary>
        /// A missing or non-bool value reads as false.
        /// </summary>
        public bool HasUserReportValues => (this[nameof(HasUserReportValues)].Value as bool?) ?? false;

        public IEnumerable<IUserReportValue> UserReportValues
        {
            get
            {
                List<UserReportValue> inputDefinitions = new List<UserReportValue>();
                // Any other value, including null, yields an empty list. A new list of
                // UserReportValue wrappers is built on every get.
                if (!(this[HasAllExecutionInputDataKey].Value is ObjectModel[] inputDefinitionsPlaceHolder))
                {
                    return inputDefinitions;
                }

                foreach (ObjectModel inputDefinitionPlaceHolder in inputDefinitionsPlaceHolder)
                {
                    inputDefinitions.Add(new UserReportValue(inputDefinitionPlaceHolder.DataSource));
                }

                return inputDefinitions;
            }
        }
    }
}
