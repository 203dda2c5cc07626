using System.Collections.Generic;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// Represents the simple definition group of the order definition
    /// </summary>
    [Model("ORDERCOM_SMPDEFGRP")]
    internal class SimpleDefinitionGroup : ObjectModel, ISimpleDefinitionGroup
    {
        private List<ISimpleDefinition> _simpleDefinitions;

        /// <summary>
        /// Order definitions within the groups that are displayed as simple definitions
        /// </summary>
        public List<ISimpleDefinition> SimpleDefinitions
        {
            get
            {
                // Built once on first read; later changes to the underlying field are not picked
                // up.
                if (_simpleDefinitions == null)
                {
                    // Each loaded definition must be an ISimpleDefinition, or the cast below
                    // throws; a null field value makes the loop throw.
                    var exchangeObjects = (IEnumerable<IObjectModel>)this["Definitions"].Value;
                    _simpleDefinitions = new List<ISimpleDefinition>();
                    foreach (var definition in exchangeObjects)
                    {
                        ((ISimpleDefinition) definition).Group = this;
                        _simpleDefinitions.Add((ISimpleDefinition) definition);
                    }

                }
                return _simpleDefinitions;
            }

        }

        /// <summary>
        /// Display type, controls which additional field to should be requested concerning the order
        /// </summary>
        public string DisplayType => (string)this["DisplayType"].Value;

        public SimpleDefinitionGroup(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}
