/*
 * Wraps an exchange object of model ORDERCOM_FLOWTRAN and reads each property on demand from a
 * named field of that data, so values always reflect the current data source. IsExecutable
 * combines the required-capabilities string with the parsed execution mode to decide whether the
 * client can run the transition.
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Enums;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    [Model("ORDERCOM_FLOWTRAN")]
    public class FlowTransition : ObjectModel, IFlowTransition
    {
        public FlowTransition(ExchangeObject dataSource) : base(dataSource)
        {
        }

        public string Description
        {
            get
            {
                return this["Omschrijving"].Value as string;
            }
        }

        public string GlobalActionCode
        {
            get
            {
                return this["GlobaleActiecode"].Value as string;
            }
        }

        public string RequiredClientCapabilities
        {
            get
            {
                return this["RequiredClientCapabilities"].Value as string;
            }
        }

        public ApplicationServicesExecutionMode ApplicationServicesExecutionMode
        {
            get
            {
                // Parses the first object id of the referenced execution-mode object by enum name;
                // when the field is not an object model, the id is null, or parsing fails, result
                // keeps the enum's default value.
                Enum.TryParse((this["ApplicationServicesExecutionMode"].Value as IObjectModel)?.ObjectId.ObjectIds[0], out ApplicationServicesExecutionMode result);
                return result;
            }
        }

        public string IconGuid => this["IconGuid"].Value as string;

        public bool IsExecutable
        {
            get
            {
                // Both checks must pass: the capability string must be accepted by
                // CapabilityUtility, and the execution mode must be anything other than None.
                return CapabilityUtility.SupportsRequiredCapabilities(RequiredClientCapabilities) &&
                       ApplicationServicesExecutionMode != ApplicationServicesExecutionMode.None;
            }
        }
    }
}
