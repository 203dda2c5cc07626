/*
 * Wraps an exchange object that carries extra imaging details: a modality code and image, study
 * and series identifiers, a key-image flag and the number of images in the series. An empty field
 * gives a default of empty string, false, zero or null instead of a failed cast.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
    [Model("MULTIMED_MMEXTINFO")]
    public class ExtraInfoObject : ObjectModel, IExtraInfoObject
    {
        public ExtraInfoObject(ExchangeObject dataSource) : base(dataSource)
        {
			// Image caching is switched off for every instance as soon as it is built.
			ShouldUseImageCache = false;
        }

        /// <summary>
        /// The casts here and below are exact, so a non-null field must hold a string, bool or int
        /// as declared.
        /// </summary>
        public string ModalityCode => this["Modalitycode"].Value != null ? (string)this["Modalitycode"].Value : string.Empty;


		[DataMember]
		public HiXImageValue ModalityImage
		{
			get
			{
				if (DataSource != null && DataSource.GetField("ModalityImage", false).Value.Value != null)
				{
					return (HiXImageValue)DataSource.GetField("ModalityImage", false).Value.Value;
				}
				return null;
			}
		}

		public bool IsPreferredImage => this["IsKeyImage"].Value != null && (bool)this["IsKeyImage"].Value;

        public string StudyInstanceUID => this["StudyInstanceUID"].Value != null ? (string)this["StudyInstanceUID"].Value : string.Empty;

        public string SerieInstanceUID => this["SerieInstanceUID"].Value != null ? (string)this["SerieInstanceUID"].Value : string.Empty;

        public int ImagesInSerie => this["ImagesInSerie"].Value != null ? (int)this["ImagesInSerie"].Value : 0;
    }
}
