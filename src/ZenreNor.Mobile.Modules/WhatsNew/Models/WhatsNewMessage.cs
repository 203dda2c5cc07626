/*
 * Wraps one What's New message record and reads its fields by name from the underlying
 * ExchangeObject. The approved, read and follow-up flags and the nested patient and source are
 * read lazily and cached. Flag setters change only the cached copy and also notify Status, which
 * is derived from the three flags. The constructor builds two item actions whose labels depend on
 * the current flags and which only broadcast a message. InitializeAsync loads a lab overview for
 * lab messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models.Enums;
using ZenreNor.Mobile.Modules.WhatsNew.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.WhatsNew.Models
{
  public class WhatsNewMessage : ObjectModel, IWhatsNewMessage
  {
    /// <summary>
    /// Null means not yet read from the data; once read or set, the cached value is used and the
    /// field is not read again.
    /// </summary>
    private bool? _approved;
    private bool? _read;
    private bool? _followUp;
    private IWhatsNewPatient _patient;
    private IWhatsNewSource _whatsNewSource;
    private string _attachmentDescription;
    private List<ItemAction> _itemActions;
    private IViewViewModelPair _labOverview;

    /// <summary>
    /// Resolved from the service locator on each access rather than stored.
    /// </summary>
    private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

    public DateTime ObjectDate
    {
      get
      {
        var objectDate = this["ObjectDate"].Value;
        return objectDate == null ? (DateTime)this["Datum"].Value : (DateTime)objectDate;
      }
    }

    public string PatientId
    {
      get
      {
        return this["PatientNr"].DisplayValue;
      }
    }

    public string WNType
    {
      get
      {
        return this["WNType"].DisplayValue;
      }
    }

    public bool Approved
    {
      get
      {
        if (!_approved.HasValue)
        {
          _approved = (bool)this["Geaccordeerd"].Value;
        }
        return _approved.Value;
      }
      set
      {
        _approved = value;
        // Status is derived from this flag, so it is notified as well.
        RaisePropertyChanged(nameof(Status));
        RaisePropertyChanged(nameof(Approved));
      }
    }

    public string WhatsNewId
    {
      get
      {
        return this["WhatsNewID"].DisplayValue;
      }
    }

    public bool Read
    {
      get
      {
        if (!_read.HasValue)
        {
          _read = (bool)this["Gelezen"].Value;
        }
        return _read.Value;
      }
      set
      {
        _read = value;
        RaisePropertyChanged(nameof(Status));
        RaisePropertyChanged(nameof(Read));
      }
    }

    public bool FollowUp
    {
      get
      {
        if (!_followUp.HasValue)
        {
          _followUp = (bool)this["FollowUp"].Value;
        }
        return _followUp.Value;
      }
      set
      {
        _followUp = value;
        RaisePropertyChanged(nameof(Status));
        RaisePropertyChanged(nameof(FollowUp));
      }
    }

    public IWhatsNewPatient Patient
    {
      get
      {
        if (_patient == null)
        {
          var patient = (IObjectModel)this["Patient"].Value;
          // Built on first access from the nested model's DataSource; the same instance is
          // returned afterwards.
          _patient = new WhatsNewPatient((ExchangeObject)patient.DataSource);
        }
        return _patient;
      }
    }

    public IWhatsNewSource WhatsNewSource
    {
      get
      {
        if (_whatsNewSource == null)
        {
          var whatsNewSource = (IObjectModel)this["TypeObject"].Value;
          _whatsNewSource = new WhatsNewSource((ExchangeObject)whatsNewSource.DataSource);
        }
        return _whatsNewSource;
      }
    }

    public string AttachmentDescription
    {
      get
      {
        return _attachmentDescription;
      }
      set
      {
        _attachmentDescription = value;
        RaisePropertyChanged(nameof(AttachmentDescription));
      }
    }

    public List<ItemAction> ItemActions
    {
      get { return _itemActions; }
      set
      {
        _itemActions = value;
        RaisePropertyChanged(nameof(ItemActions));
      }
    }

    public WhatsNewMessage(ExchangeObject dataSource) : base(dataSource)
    {
      // Building the actions reads Approved and FollowUp, so both flags are loaded from the data
      // during construction.
      CreateWhatsNewItemActions();
    }

    public void SetDataSource(object dataSource)
    {
      // Only the source is replaced; cached flags, patient, source, item actions and lab overview
      // keep what was read before.
      DataSource = (ExchangeObject)dataSource;
    }

    public WhatsNewStatus Status
    {
      get
      {
        // Precedence is FollowUp, then Approved, then Read: FollowUp false, Approved true and Read
        // false give Approved, and all three false give UnRead.
        if (FollowUp)
        {
          return WhatsNewStatus.FollowUp;
        }
        if (Approved)
        {
          return WhatsNewStatus.Approved;
        }
        return Read ? WhatsNewStatus.Read : WhatsNewStatus.UnRead;
      }
    }

    public IViewViewModelPair LabOverview
    {
      get { return _labOverview; }
      set
      {
        _labOverview = value;
        RaisePropertyChanged(nameof(LabOverview));
      }
    }

    /// <summary>
    /// True when the source's ObjectId.ObjectIds contains "L"; reading this loads and caches
    /// WhatsNewSource.
    /// </summary>
    public bool IsLabMessage => WhatsNewSource.ObjectId.ObjectIds.Contains("L");

    public async Task InitializeAsync()
    {
      // Does nothing for non-lab messages or when an overview is already loaded.
      if (IsLabMessage && LabOverview == null)
      {
        RaisePropertyChanged(nameof(IsLabMessage));
        LabOverview = await SetPatientLabOverviewAsync();
      }
    }

    private async Task<IViewViewModelPair> SetPatientLabOverviewAsync()
    {
      // When the examinations service caller is available, the cumulative view gets only the
      // patient's ObjectId; otherwise the lab overview route gets the whole patient object.
      if (await RepositoryService.GetRepository<ILabRepository>().IsExaminationsServiceCallerAvailableAsync())
      {
        return await ActionLink.ExecuteAsync<IViewViewModelPair>("Request/CumulativeView", Patient.ObjectId, null);
      }
      else
      {
        return await ActionLink.ExecuteAsync<IViewViewModelPair>("Lab/PatientLabOverview", Patient, null);
      }
    }

    public void CreateWhatsNewItemActions()
    {
      ItemActions = new List<ItemAction>();

      // Labels are fixed at creation, so changing Approved or FollowUp later does not relabel them
      // unless this method runs again.
      var approvalText = Approved ? Strings.WhatsNew_MessageAction_MarkAsUnapproved : Strings.WhatsNew_MessageAction_MarkAsApproved;
      var followUpText = FollowUp ? Strings.WhatsNew_MessageAction_RemoveFollowUpMark : Strings.WhatsNew_MessageAction_MarkAsFollowUp;

      ItemActions.Add(new WhatsNewItemAction(approvalText, (obj) =>
      {
        // The action only sends a message carrying this instance and does not change Approved
        // itself.
        MessagingService.Send(new ItemActionApprovedExecutedMessage(this), this);
      }, this));

      ItemActions.Add(new WhatsNewItemAction(followUpText, (obj) =>
      {
        MessagingService.Send(new ItemActionFollowUpExecutedMessage(this), this);
      }, this));
     }
  }
}
