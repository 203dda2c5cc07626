/*
 * Exposes a What's New source record's description, type and dossier info type, each read by field
 * name from its ExchangeObject.
 */
using System;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models
{
  public class WhatsNewSource : ObjectModel, IWhatsNewSource
  {
    private IDossierInfoType _dossierInfoType;

    public WhatsNewSource(ExchangeObject dataSource) : base(dataSource)
    {
    }

    public string Description
    {
      get
      {
        return this["Omschrijving"].DisplayValue;
      }
    }

    public string Type
    {
      get
      {
        return this["Type"].DisplayValue;
      }
    }
    
    public IDossierInfoType DossierInfoType
    {
      get
      {
        // Wrapped from the nested model's DataSource on first access; later reads return that same
        // cached instance.
        if (_dossierInfoType == null)
        {
          var dossierInfoTyp = (IObjectModel)this["DossierInfoType"].Value;
          _dossierInfoType = new DossierInfoType((ExchangeObject)dossierInfoTyp.DataSource);
        }
        return _dossierInfoType;
      }
    }
  }
}
