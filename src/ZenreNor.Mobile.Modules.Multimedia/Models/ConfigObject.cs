/*
 * Wraps an exchange object as a multimedia configuration. The category and name are read lazily
 * from the Categorie and Confignaam fields and cached, and their setters replace what was read.
 * The media group and the size limit are read from the data source on every access. A static
 * helper loads a configuration from the server by its reference.
 */
using System.Runtime.Serialization;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
	[DataContract]
	internal class ConfigObject : ObjectModel, IConfig
	{
		private ICategory _category;
        private string _name;

        public ICategory Category
        {
            get
            {
                if (_category == null)
                {
                    // The category is built from the nested exchange object in the Categorie
                    // field, and only while nothing has been cached or assigned through the
                    // setter.
                    _category = new CategoryObject(DataSource.GetValue<ExchangeObject>(true, "Categorie"));
                }
                return _category;
            }
            set
            {
                _category = value;
            }
        }

        public string Name
        {
            get
            {
                if (_name == null)
                {
                    _name = this["Confignaam"].DisplayValue;
                }

                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [IgnoreDataMember]
		public HiXObjectReference MediaGroup => ((ExchangeObject)DataSource.GetField("MediaGroupObject", false).Value.Value).ObjectId;

        [IgnoreDataMember]
		public long MaxFileSizeInBytes
		{
			get
			{
				// The cast below unboxes, so a present value must be stored as a long; any other
				// numeric type will not convert.
				var field = DataSource.GetField("MaxBestandSizeBytes", false);
				// Returns 0 when the field is absent or empty. Callers should treat 0 as "no limit given",
				// not as a limit of zero bytes.
				return field == null || field.Value.Value == null ? 0 : (long)field.Value.Value;
			}
		}

		public ConfigObject(ExchangeObject dataSource) : base(dataSource)
		{
		}

		public static async Task<ConfigObject> ConfigObjectFromHiXObjectReference(HiXObjectReference configObjectHiXReference)
		{
			var definition = new GetConfigurationServiceCallDefinition(configObjectHiXReference);

			// The caller is run at once, and its result is cast back to ConfigObject.
			return (ConfigObject) await ServiceCallerFactory.Default.CreateObjectServiceCaller<ConfigObject>(definition).ExecuteAsync();
		}
	}
}
