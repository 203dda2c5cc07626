/*
 * A read-only patient view over an ExchangeObject that exposes the name, patient number and two
 * phone numbers by field name.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models
{
  internal class WhatsNewPatient : ObjectModel, IWhatsNewPatient
  {
    public WhatsNewPatient(ExchangeObject dataSource) : base(dataSource)
    {
    }

    public string Name
    {
      get
      {
        return this["Schrijfnaam"].DisplayValue;
      }
    }

    string IPatientDossier.Id => PatientNumber;

    public string PatientNumber
    {
      get
      {
        return this["PatientNummer"].DisplayValue;
      }
      set { }
    }

    public string PhoneNumber1
    {
      get
      {
        // With the null-conditional and the as cast, a missing field or a non-string value gives
        // null, whereas Name and PatientNumber read DisplayValue directly.
        return this["PatientPhoneNumber1"]?.Value as string;
      }
    }

    public string PhoneNumber2
    {
      get
      {
        return this["PatientPhoneNumber2"]?.Value as string;
      }
    }
  }
}
