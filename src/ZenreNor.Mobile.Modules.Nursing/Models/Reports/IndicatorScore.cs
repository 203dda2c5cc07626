/*
 * Model for VPK_INDICATORSCORE objects whose properties read fields by fixed keys. Shift uses a
 * direct cast and throws on a wrong type, while the other properties use as and yield null
 * instead.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.Models.Reports {
	[Model("VPK_INDICATORSCORE")]
	public class IndicatorScore : ObjectModel, IIndicatorScore {
		public IndicatorScore(ExchangeObject obj) : base(obj) { }

		public IObjectModel OutcomeRegistration => this["ZorgresultaatRegistratie"].Value as IObjectModel;
		public Shift Shift => (Shift) this["Dienst"].Value;
		public ProblemRegistration ProblemRegistration => this["ProbleemRegistratie"].Value as ProblemRegistration;
		public IObjectModel Score => this["Meting"].Value as ObjectModel;
		public IndicatorRegistration IndicatorRegistration => this["IndicatorRegistratie"].Value as IndicatorRegistration;
	}
}
