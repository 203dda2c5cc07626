/*
 * Wraps one test of a lab order definition as a read-only model. Code is the first element of the
 * test's object id parts, and the name passes straight through.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Lab.Contracts.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    /// <inheritdoc />
    internal class LabOrderDefinitionTest : CustomObjectModel<LabOrderDefinitionTestModel>, ILabOrderDefinitionTest
    {
        public LabOrderDefinitionTest(LabOrderDefinitionTestModel dataSource) : base(dataSource)
        {
        }

        /// <inheritdoc />
        public override HiXObjectReference ObjectId => DataSource.ObjectId;

        /// <inheritdoc />
        public string Code => DataSource.ObjectId.ObjectIds[0];

        /// <inheritdoc />
        public string Name => DataSource.Name;
    }
}
