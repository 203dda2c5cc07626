/*
 * Model for VPK_MSACTIVITY server objects that wraps an exchange object and exposes its
 * content-object field as an ObjectModel.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Nursing.Constants.Fields;
using ZenreNor.Mobile.Modules.Nursing.Publics.DTO;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.PredefinedText.Publics.Classes;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.Models.MyShift {
	/// <summary>
	/// This activity represents a BOAD object.
	/// </summary>
	[Model("VPK_MSACTIVITY")]
    public class MyShiftActivity : ObjectModel {
		public MyShiftActivity(ExchangeObject dataSource) : base(dataSource) { }	

		/// <summary>
		/// A non-null field value of another type makes this cast throw.
		/// </summary>
		public ObjectModel ContentObject => (ObjectModel)this[MyShiftActivityFields.ContentObject].Value;	
	}
}
