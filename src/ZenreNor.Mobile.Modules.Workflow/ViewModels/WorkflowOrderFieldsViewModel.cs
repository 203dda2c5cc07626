/*
 * Loads the order fields for one workflow step, fills them from a draft or existing order, and
 * posts the user's edits back. InitializeDataAsync sets CurrentObject and then broadcasts whether
 * a required "Setting" field is shown; when the order fields call fails, CurrentObject stays null,
 * and UpdateDraftObjects and ValidateAsync both guard against that. ValidateAsync runs base
 * validation and then the repository's server-side check, caching the collected post values in
 * _postValues. CommitAsync re-validates, posts those cached values and replaces _workflow with the
 * returned workflow, whose id then becomes the commit result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Workflow.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
  /// <summary>
  /// Viewmodel to be used to enter single orders / administrations.
  /// </summary>
  internal class WorkflowOrderFieldsViewModel : ObjectViewModel<IWorkflowOrderFields>, IWorkflowRegionViewModel
  {
    /// <summary>
    /// The repository.
    /// </summary>
    private IOrderRepository OrderRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IOrderRepository>();

    /// <summary>
    /// Not readonly because a successful commit replaces it with the workflow the post call
    /// returns.
    /// </summary>
    private IWorkflow _workflow;

    private readonly HiXObjectReference _orderFieldsId;

    private readonly bool _isNewOrder;

    /// <summary>
    /// Written by ValidateAsync only when base validation passes, and read by CommitAsync, so a
    /// commit always posts values from the validation run just before it.
    /// </summary>
    private PostValues _postValues;

    /// <summary>
    /// Viewmodel to be used to enter single orders / administrations.
    /// </summary>
    public WorkflowOrderFieldsViewModel(IWorkflow workflow, HiXObjectReference orderFieldsId, bool isNewOrder)
    {
      _workflow = workflow;
      _orderFieldsId = orderFieldsId;
      _isNewOrder = isNewOrder;
    }

    #region ObjectViewModel - public override methods

    /// <inheritdoc />
    protected override async Task InitializeDataAsync()
    {
      // A context filter is fetched only for new orders; existing orders pass null to the order
      // fields call.
      IContextFilter contextFilter = _isNewOrder ? await ServiceLocator.Default.GetService<IContextFilterService>().GetCurrentContextFilterAsync() as IContextFilter : null;

      // Fetched first so the flag can be copied onto the loaded fields; the cast below assumes the
      // repository returns the concrete WorkflowOrderFields type.
      bool dbcFieldSupported = await OrderRepository.IsDBCFieldSupported();

      ServiceCallResult<IWorkflowOrderFields> orderFieldsResult = await OrderRepository.GetWorkflowOrderFieldsServiceCaller(_orderFieldsId, _workflow, contextFilter, _isNewOrder).ExecuteAsync();
      // If this call did not execute or failed (no result), CurrentObject is left unset and the
      // rest of the initialization is skipped.
      if (orderFieldsResult.DidExecute && orderFieldsResult.Result != null)
      {
        IWorkflowOrderFields orderFields = orderFieldsResult.Result;

        (orderFields as WorkflowOrderFields).IsDBCFieldSupported = dbcFieldSupported;

        CurrentObject = orderFields;
      }
      else
      {
        return;
      }

      IServiceCaller<IWorkflow> draftOrdersServiceCallerResult;
      // New orders, and workflows with this draft class id, load through the draft order caller;
      // any other workflow loads its stored field values.
      if (_isNewOrder || _workflow.ObjectId.ClassId == "ORDERCOM_ORDER_DFT")
      {
        draftOrdersServiceCallerResult = OrderRepository.GetDraftOrderServiceCaller(_workflow.ObjectId, null);
      }
      else
      {
        draftOrdersServiceCallerResult = OrderRepository.GetOrderFieldValuesServiceCaller(_workflow.ObjectId, null);
      }

      ServiceCallResult<IWorkflow> draftWorkflowResult = await draftOrdersServiceCallerResult.ExecuteAsync();
      // If this second call fails, the fields keep whatever the first call gave them, and
      // AfterInitialized still runs.
      if (draftWorkflowResult.DidExecute && draftWorkflowResult.Result != null)
      {
        IWorkflow draftOrder = draftWorkflowResult.Result;
        // ReSharper disable once PossibleNullReferenceException
        await (CurrentObject as WorkflowOrderFields).InitializeOrderFields(draftOrder);
      }

      AfterInitialized();
    }

    /// <summary>
    /// Updates the draft objects. This
    /// method should always be called after visible fields are set.
    /// </summary>
    internal async Task UpdateDraftObjects()
    {
      // Without order fields (their call failed) there are no values to push.
      if (CurrentObject == null)
      {
        return;
      }

      // obtain post values
      PostValues postValues = GetPostValues();

      // Pushes the currently collectable values to the repository's validation call; the returned
      // result isn't read here.
      await OrderRepository.ValidateOrderFields(_workflow.ObjectId, postValues);
    }

    /// <summary>
    /// Returns the field values for all visible editable fields.
    /// </summary>
    /// <returns></returns>
    private PostValues GetPostValues()
    {
      // Values are keyed by the workflow's class id and posted in regional mode.
      PostValues postValues = new PostValues(_workflow.ObjectId.ClassId, PostValuesMode.Regional);
      // Only editable input is sent: command buttons, read-only, invalid and invisible fields are
      // skipped, as are fields whose GetPostValue yields null. With five fields, one a button, one
      // read-only and one invisible, at most two values are collected.
      postValues.Fields.AddRange(
                                  CurrentObject.Fields.Where(field =>
                                                               field.OrderFieldType != OrderFieldTypes.CommandButton
                                                               && !field.ReadOnly
                                                               && field.HasValidValue
                                                               && field.Visibility != OrderFieldVisibility.Invisible)
                                    .Select(field => field.GetPostValue())
                                    .Where(pv => pv != null));
      return postValues;
    }

    /// <inheritdoc />
    protected override async Task<ValidationResult> ValidateAsync()
    {
      // Cleared first so a failed validation can't leave stale values for CommitAsync to post.
      _postValues = null;
      // Without order fields (their call failed) there is nothing to post, so the step can't be saved.
      if (CurrentObject == null)
      {
        return ValidationResult.CreateError(Strings.ErrorProcessingFieldValues);
      }
      ValidationResult basicValidation = await base.ValidateAsync();
      if (basicValidation.IsValid)
      {
        // first check some custom validation logic based on hardcoded strings
        _postValues = GetPostValues();

        // A null response or empty message counts as valid, so the base result is kept.
        string validationMessage = (await OrderRepository.ValidateOrderFields(_workflow.ObjectId, _postValues))?.ValidationMessage;

        if (!string.IsNullOrEmpty(validationMessage))
        {
          // set error message on DBC field if message was about DBC
          if (validationMessage.Contains("DBC"))
          {
            // Matching is exact and case-sensitive on "DBC", and only visible fields are searched,
            // so a hidden DBC field gets no error text.
            IWorkflowOrderField dbcField = CurrentObject.VisibleFields.Where(f => f.FieldName.Equals("DBC")).FirstOrDefault();
            if (dbcField != null)
            {
              dbcField.ErrorMessage = validationMessage;
            }
          }

          // Even a DBC message becomes the overall error, so CommitAsync cancels.
          basicValidation = ValidationResult.CreateError(validationMessage);
        }
      }

      return basicValidation;
    }

    /// <inheritdoc />
    protected override async Task CommitAsync(CommitViewModelEventArgs e)
    {
      // Validating again refreshes _postValues from the current field state before posting.
      ValidationResult validationResult = await ValidateAsync();
      // Both checks are needed: a valid result with no cached values would otherwise post nothing.
      if (validationResult.IsValid && _postValues != null)
      {
        IServiceCaller<IWorkflow> postWorkflowFieldsServiceCaller = OrderRepository.GetPostWorkflowFieldsServiceCaller(_workflow.ObjectId, _postValues);
        try
        {
          ServiceCallResult<IWorkflow> workflowCallResult = await postWorkflowFieldsServiceCaller.ExecuteAsync();

          if (workflowCallResult.DidExecute)
          {
            IWorkflow workflow = workflowCallResult.Result;
            // A null workflow is not stored; the throw then goes to the catch below,
            // which cancels the commit.
            if (workflow == null)
            {
              throw new Exception("Servicecaller did not return a valid result");
            }
            // Later calls such as DetermineCommitResult then use the returned workflow's id.
            _workflow = workflow;
          }
          else
          {
            throw new Exception("Servicecaller did not execute");
          }
        }
        catch (Exception _)
        {
          // Any failure of the post call, including the two thrown above, shows a generic error
          // toast for 4000 ms and cancels the commit.
          await NavigationService.ShowToastAsync(Strings.ErrorProcessingFieldValues, false, 4000, ToastType.Error);
          e.Cancel = true;
        }
      }
      else
      {
        // The validation message is shown as-is; for the no-fields case this is
        // ErrorProcessingFieldValues.
        await NavigationService.ShowToastAsync(validationResult.ErrorMessage, false, 4000, ToastType.Error);
        e.Cancel = true;
      }
    }

    /// <inheritdoc />
    protected override object DetermineCommitResult()
    {
      // The caller receives the workflow id wrapped as a Choice post value.
      return new PostValue(PostValueFieldType.Choice,
                                            _workflow.ObjectId);
    }

    /// <inheritdoc />
    protected override object DetermineDiscardResult()
    {
      // Discarding yields no result for the caller.
      return null;
    }

    /// <inheritdoc />
    protected override void Dispose()
    {
      (CurrentObject as IDisposable)?.Dispose();
      // The order fields are disposed first, while base teardown has not yet run.
      base.Dispose();
    }

    #endregion

    #region IWorkflowRegionViewModel Implementation

    /// <inheritdoc />
    public async Task<ValidationResult> ValidateContentAsync()
    {
      // Besides the toast, this also refreshes _postValues as a side effect of ValidateAsync.
      ValidationResult result = await ValidateAsync();
      if (!result.IsValid)
      {
        await NavigationService.ShowToastAsync(result.ErrorMessage, false, 4000, ToastType.Error);
      }
      return result;
    }

    #endregion

    private void AfterInitialized()
    {
      // True only when at least one field named "Setting" is both required and not invisible;
      // ReadOnly and validity are not considered.
      bool isSettingVisibleAndRequired = CurrentObject.Fields.Any(f => f.Visibility != OrderFieldVisibility.Invisible && f.FieldName == "Setting" && f.Required);
      // Sent once per initialization, after the draft values have been applied, so listeners see
      // the final visibility.
      MessagingService.Send(new OrderHasSettingFieldMessage(isSettingVisibleAndRequired), this);
    }
  }
}
