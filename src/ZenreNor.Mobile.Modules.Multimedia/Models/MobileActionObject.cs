/*
 * Wraps an exchange object as a mobile multimedia action. Its action type, configuration and
 * category are built lazily from nested exchange objects and cached in fields. The capture method
 * is kept only in memory and is never read from the data source.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
	[DataContract]
	internal class MobileActionObject : ObjectModel, IMobileAction
	{
		private IMobileActionType _actionType;
		[IgnoreDataMember] private IConfig _config;
		private string _source;

		public MobileActionObject(ExchangeObject dataSource) : base(dataSource)
		{
		}

		[IgnoreDataMember]
		public string ActionName => this["MobileActionName"].DisplayValue;

		[IgnoreDataMember]
		public IMobileActionType ActionType
		{
			get
			{
				if (_actionType == null)
				{
					_actionType = new MobileActionType(DataSource.GetValue<ExchangeObject>("MultimediaActionType"));
				}
				return _actionType;
			}
		}

        public IConfig Config
        {
            get
            {
				if(_config == null)
				{
					_config = new ConfigObject(DataSource.GetValue<ExchangeObject>(true, "MultimediaConfiguratie"));
				}
				return _config;
            }
        }

		public string CaptureMethod
		{
            get
            {
				return _source;
            }
            set
            {
				_source = value;
			}
		}

        private ICategory _category;
		public ICategory Category
        {
            get
            {
                // Category is read only when the template version is 2 or higher; below that it
                // stays null unless it is set.
                if (_category == null && Utilities.TemplateVersion(DataSource) >= 2)
                {
                    _category = new CategoryObject(DataSource.GetValue<ExchangeObject>(true, "Category"));

					// A category whose reference is void is dropped, so the next read builds it
					// again.
					if (_category.ObjectId.IsVoid)
                    {
						_category = null;
                    }
				}
				return _category;
            }
            set
            {
				_category = value;
            }
        }

		/// <summary>
		/// A missing value means the body part selection is not shown.
		/// </summary>
		public bool ShowBodyPartSelection => this["ShowBodyPartSelection"].Value != null && (bool)this["ShowBodyPartSelection"].Value;
    }
}
