using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Constants.Fields;
using ZenreNor.Mobile.Modules.Nursing.Publics.DTO;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.Models.MyShift {
	/// <summary>
	/// State holder for MyShiftAnnotation
	/// </summary>
	[Model("VPK_MSANNOTATION")]
    public class MyShiftAnnotation : ObjectModel {
		/// <summary>
		/// The portion of information about the ObjectModel
		/// </summary>
		/// <param name="dataSource">DataSource from the server</param>
		public MyShiftAnnotation(ExchangeObject dataSource) : base(dataSource) { }

		private string _annotationValue;
		public string AnnotationValue{ 
			// Until set locally, the value comes from the server field, trimmed on every read; a
			// null field value throws.
			get => _annotationValue ?? ((string) this[MyShiftAnnotationFields.AnnotationValue].Value).Trim();
			set {
				// A null value throws here; a set value overrides the server field for later
				// reads.
				_annotationValue = value.Trim();
				RaisePropertyChanged();
			}
		}
	}
}
