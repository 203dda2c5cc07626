/*
 * Routes the medication-administration screens: each method ending in View returns a view result
 * whose factory creates the matching view model, and each Show method points at one of those views
 * by a route made from the controller Name plus the method name, passing its arguments along,
 * usually as a modal. ShowObject loads one administration by reference and sends it to the
 * ShowAdministration route. Three view methods fall back to a V1 view and view model when a
 * compatibility check reports a feature unavailable. The static Can helpers combine an
 * administration's ReadOnly and IsInactive flags with whether it can execute a named command.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Controllers.Base;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Views;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.Mobile.Modules.Medication.Resources;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration;
using ZenreNor.Mobile.Modules.Medication.ViewModels;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Controllers
{
  [LogicClassId( "MEDICAT_DEELLST" )]
  public class AdministrationController : MedicationBaseController
  {
    [UsesServiceCallDefinitionAttribute(typeof( GetAdministrationByIdServiceCallDefinition ))]
    public async Task<VoidActionResult> ShowObject( HiXObjectReference administrationId )
    {
      // The awaited result is cast to Administration before the null check, so a load that yields
      // nothing ends in the error branch below.
      Administration administration = ( Administration ) await AdministrationRepository.Instance.GetReadOnlyAdministration( administrationId ).ExecuteAsync();

      // With no administration there is nothing to show, so an error toast appears and an empty
      // result returns without navigating.
      if ( administration == null )
      {
        ShowErrorToast( Strings.ServiceCall_Error_Administration );
        return new VoidActionResult();
      }

      // The array must follow ShowAdministration's parameter order (administration, locationId,
      // scanTypeId); the two nulls are accepted because those parameters are marked AllowNull.
      await ActionLink.ExecuteAsync( Name + "/" + nameof( ShowAdministration ), new object[] { administration, null, null } );
      return new VoidActionResult();
    }

    public async Task<ActionResult<Boolean>> IsMedicationAdministrationSupportedAsync()
    {
      // The probe covers a 24-hour window centred on now: at 14:00 it runs from 02:00 today to
      // 02:00 tomorrow, and only the availability of that holder is returned, not its contents.
      return new ActionResult<bool>( await AdministrationRepository.Instance.GetAdministrationPatientHolder( DateTime.Now.AddHours( -12 ), DateTime.Now.AddHours( 12 ) ).IsAvailableAsync() );
    }

    [ActionText( "Medication/Administrations_Title" )]
    [ActionImage("{49E4A183-A49C-40DB-B8C5-8747855B9EF1}")]
    public async Task<ViewResult> AdministrationsView()
    {
      // When the administer-action draft check fails, the older V1 interface and view model are
      // used, so the newer view is only built when the check passes.
      if ( !await MedicationCompatibilityChecks.IsAdministerActionDraftAvailable() )
        return new ViewResult<IAdministrationsViewV1>( () => new AdministrationsViewModelV1() );

      return new ViewResult<IAdministrationsView>( () => new AdministrationsViewModel() );
    }
    
    public ShowViewResult ShowAdministrations()
    {
      // Unlike the other Show methods, no Mode is set here, so this view opens in the result's
      // default mode rather than as a modal.
      return new ShowViewResult( Name + "/" + nameof( AdministrationsView ) );  
    }

    /// <summary>
    /// locationId and scanTypeId may be null and are passed unchanged into either view model.
    /// </summary>
    public async Task<ViewResult> AdministrationView( Administration administration, [AllowNull] HiXObjectReference locationId, [AllowNull] HiXObjectReference scanTypeId )
    {
      // This view switches on a different check from AdministrationsView, the
      // supplemental-product-indication one, so the two screens can fall back to V1 independently.
      if ( !await MedicationCompatibilityChecks.IsSupplementalProductIndicationAvailable() )
        return new ViewResult<IAdministrationViewV1>( () => new AdministrationViewModelV1( administration, locationId, scanTypeId ) );

      return new ViewResult<IAdministrationView>( () => new AdministrationViewModel( administration, locationId, scanTypeId ) );
    }

    public ShowViewResult<Administration> ShowAdministration( Administration administration, [AllowNull] HiXObjectReference locationId, [AllowNull] HiXObjectReference scanTypeId )
    {
      // The arguments after the route follow AdministrationView's parameter order, so reordering
      // that method's parameters would need the same change here and in ShowObject.
      return new ShowViewResult<Administration>( Name + "/" + nameof( AdministrationView ), administration, locationId, scanTypeId ) { Mode = ShowViewMode.Modal };
    }

    public ViewResult FreeInputPickerView( IEnumerable<ObjectModel> initialCollection )
    {
      return new ViewResult<IFreeInputPickerView>( ( ) => new FreeInputPickerViewModel( initialCollection ) );
    }

    public ShowViewResult<String> ShowFreeInputPicker( IEnumerable<ObjectModel> initialCollection )
    {
      // The String type argument sets what the modal returns, unlike the Administration, Double or
      // VoidActionResult results of the other Show methods.
      return new ShowViewResult<String>( Name + "/" + nameof( FreeInputPickerView ), initialCollection ) { Mode = ShowViewMode.Modal };
    }

    public ViewResult MoveAdministrationView( Administration administration )
    {
      return new ViewResult<IMoveAdministrationView>( ( ) => new MoveAdministrationViewModel( administration ) );
    }

    public ShowViewResult<Administration> ShowMoveAdministration( Administration administration )
    {
      return new ShowViewResult<Administration>( Name + "/" + nameof( MoveAdministrationView ), administration ) { Mode = ShowViewMode.Modal };
    }

    public ViewResult EditAdministrationDosageView( Administration administration, IObjectModelField field )
    {
      return new ViewResult<IEditAdministrationDosageView>( ( ) => new EditAdministrationDosageViewModel( administration, field ) );
    }

    public ShowViewResult<Double> ShowEditAdministrationDosage( Administration administration, IObjectModelField field )
    {
      // The editor receives both the administration and the field to edit, and its modal returns a
      // Double.
      return new ShowViewResult<Double>( Name + "/" + nameof( EditAdministrationDosageView ), administration, field ) { Mode = ShowViewMode.Modal };
    }

    public ViewResult AdministrationScanView( Administration administration )
    {
      return new ViewResult<IAdministrationScanView>( ( ) => new AdministrationScanViewModel( administration ) );
    }

    public ShowViewResult<Administration> ShowAdministrationScan( Administration administration )
    {
      return new ShowViewResult<Administration>( Name + "/" + nameof( AdministrationScanView ), administration ) { Mode = ShowViewMode.Modal };
    }

    public async Task<ViewResult> BarcodeScanView()
    {
      // This uses the same draft check as AdministrationsView, so both screens move to their V1
      // forms together.
      if ( !await MedicationCompatibilityChecks.IsAdministerActionDraftAvailable() )
        return new ViewResult<IBarcodeScanViewV1>( () => new BarcodeScanViewModelV1() );
      
      return new ViewResult<IBarcodeScanView>( () => new BarcodeScanViewModel() );
    }

    public ShowViewResult<VoidActionResult> ShowBarcodeScan()
    {
      return new ShowViewResult<VoidActionResult>( Name + "/" + nameof( BarcodeScanView ) ) { Mode = ShowViewMode.Modal };
    }

    public ViewResult AdministrationDoubleApprovalCodeView( Administration administration, HiXObjectReference scanTypeId )
    {
      // Unlike AdministrationView, scanTypeId carries no AllowNull marker here.
      return new ViewResult<IAdministrationDoubleApprovalCodeView>( ( ) => new AdministrationDoubleApprovalCodeViewModel( administration, scanTypeId ) );
    }

    public ShowViewResult<Administration> ShowAdministrationDoubleApprovalCode( Administration administration, HiXObjectReference scanTypeId )
    {
      return new ShowViewResult<Administration>( Name + "/" + nameof( AdministrationDoubleApprovalCodeView ), administration, scanTypeId ) { Mode = ShowViewMode.Modal };
    }

    public ViewResult AdministrationApprovalView( Administration administration )
    {
      return new ViewResult<IAdministrationApprovalView>( ( ) => new AdministrationApprovalViewModel( administration ) );
    }

    public ShowViewResult<Administration> ShowAdministrationApproval( Administration administration )
    {
      return new ShowViewResult<Administration>( Name + "/" + nameof( AdministrationApprovalView ), administration ) { Mode = ShowViewMode.Modal };
    }

    public static Boolean CanAdminister( Administration administration )
    {
      // The ReadOnly test applies to the whole OR, so any one of the three administer commands is
      // enough only on an editable administration. Unlike the other helpers, IsInactive is not
      // checked.
      return ( administration.CanExecuteCommand( "Commands.Administration.AdministerWithoutDoubleApproval" ) || administration.CanExecuteCommand( "Commands.Administration.AdministerWithScan" ) || administration.CanExecuteCommand( "Commands.Administration.ApproveAdministration" ) ) && !administration.ReadOnly;
    }

    public static Boolean CanDoNotAdminister( Administration administration )
    {
      // All three conditions must hold: an editable, active administration that can run the
      // DoNotAdminister command.
      return !administration.ReadOnly && !administration.IsInactive && administration.CanExecuteCommand( "Commands.Administration.DoNotAdminister" );
    }

    public static Boolean CanMove( Administration administration )
    {
      // The same rule as CanDoNotAdminister, checked against the Move command.
      return !administration.ReadOnly && !administration.IsInactive && administration.CanExecuteCommand( "Commands.Administration.Move" );
    }

    public static Boolean CanUndo( Administration administration )
    {
      // The same rule again, checked against the Undo command.
      return !administration.ReadOnly && !administration.IsInactive && administration.CanExecuteCommand( "Commands.Administration.Undo" );
    }
  }
}
