/*
 * Read-only typed view over an ExchangeObject that exposes a code and its description. Both
 * properties return each field's DisplayValue, which is formatted text rather than the raw value.
 * Description comes from the field keyed "Omschrijving".
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.Mobile.Modules.WhatsNew.Models
{
	public class WhatsNewClinicalPoliclinical : ObjectModel, IWhatsNewClinicalPoliclinical
	{
		public WhatsNewClinicalPoliclinical(ExchangeObject dataSource) : base(dataSource)
		{
		}

		public String Code
		{
			get { return this["Code"].DisplayValue; }
		}

		public String Description
		{
			get { return this["Omschrijving"].DisplayValue; }
		}
	}
}
