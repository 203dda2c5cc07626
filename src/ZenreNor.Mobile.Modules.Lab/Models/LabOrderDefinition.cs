/*
 * Wraps a lab order definition contract model as a read-only model. Its id and name pass straight
 * through, and its test groups are wrapped one by one as LabOrderTestGroup models.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Lab.Contracts.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    /// <inheritdoc />
    internal class LabOrderDefinition : CustomObjectModel<LabOrderDefinitionModel>, ILabOrderDefinition
    {
        /// <summary>
        /// Filled by the TestGroups getter on first access as an array. Later reads return the same
        /// wrappers and ignore any change in the source list.
        /// </summary>
        private IEnumerable<ILabOrderTestGroup> _testGroups;

        public LabOrderDefinition(LabOrderDefinitionModel dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public override HiXObjectReference ObjectId => DataSource.ObjectId;

        /// <inheritdoc />
        public string Name => DataSource.Name;

        /// <inheritdoc />
        public IEnumerable<ILabOrderTestGroup> TestGroups => _testGroups ?? (_testGroups = DataSource.TestGroups
                                                              .Select(group => new LabOrderTestGroup(group))
                                                              .ToArray());
    }
}
