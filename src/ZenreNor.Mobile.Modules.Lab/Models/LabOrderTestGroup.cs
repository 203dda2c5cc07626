/*
 * Wraps a test group of a lab order definition. Its id and name pass straight through, and its
 * tests are wrapped as LabOrderDefinitionTest models.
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
    internal class LabOrderTestGroup : CustomObjectModel<LabOrderDefinitionTestGroupModel>, ILabOrderTestGroup
    {
        /// <summary>
        /// Built once on first access by the Tests getter as an array. Later changes to the source
        /// list are not seen.
        /// </summary>
        private IEnumerable<ILabOrderDefinitionTest> _tests;

        public LabOrderTestGroup(LabOrderDefinitionTestGroupModel dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public override HiXObjectReference ObjectId => DataSource.ObjectId;

        /// <inheritdoc />
        public string Name => DataSource.Name;

        /// <inheritdoc />
        public IEnumerable<ILabOrderDefinitionTest> Tests => _tests ?? (_tests = DataSource.Tests
                                                               .Select(test => new LabOrderDefinitionTest(test))
                                                               .ToArray());
    }
}
