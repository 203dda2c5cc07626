/*
 * Builds an in-memory dynamic object of class MAPPING_ENVVAR from an id, a name and an icon key,
 * each stored as a string field. Name and IconKey read those fields back as display values. A
 * single shared instance is created lazily through OrderToSelfDefinition, with its name taken from
 * the Workflow resources.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ServiceLocator = ZenreNor.Mobile.Core.ServiceLocator;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    internal class MappedOrderDefinition : DynamicObjectModel
    {
        internal const string IdField = "Id";
        internal const string NameField = "Name";
        internal const string IconKeyField = "IconKey";

        /// <summary>
        /// Backing store for OrderToSelfDefinition; stays null until that property is first read.
        /// </summary>
        private static MappedOrderDefinition _orderToSelfDefinition;

        public MappedOrderDefinition(string id, string name, string iconKey) : base("MAPPING_ENVVAR", id)
        {
            AddStringField(IdField, id);
            AddStringField(NameField, name);
            AddStringField(IconKeyField, iconKey);
        }

        public string Name
        {
            get { return this[NameField].DisplayValue; }
        }

        public string IconKey
        {
            get { return this[IconKeyField].DisplayValue; }
        }

        public static MappedOrderDefinition OrderToSelfDefinition
        {
            get
            {
                // Created only on first access, so the resource text is looked up once and that
                // same instance and name are returned for the rest of the process.
                if (_orderToSelfDefinition == null)
                {
                    var resourceService = ServiceLocator.Default.GetService<IResourceService>();
                    _orderToSelfDefinition = new MappedOrderDefinition("DT00000001",
                        resourceService.GetResource("Workflow", "PlaceOrder_TextToSelf"),
                        "WorkflowImageSource");
                }

                return _orderToSelfDefinition;
            }
        }
    }
}
