using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Medication.Contracts
{
    /// <summary>
    /// This is the SM1 Infusion service contract.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IInfusionService
    {
        #region Undo
        /// <summary>
        /// Undo an administer action
        /// </summary>
        /// <param name="administerActionId">
        /// The id of the administer action
        /// </param>
        /// <returns>
        /// True if the undo succeeded
        /// </returns>
        [OperationContract]
        [HiXPatientRequired]
        bool UndoAdministerAction([HiXClassId("MEDICAT_INFADMACT")] HiXObjectReference administerActionId);

        #endregion

        #region ApproveAdministerAction - NEW
        /// <summary>
        /// Approve an administer action by giving the id of the action
        /// </summary>
        /// <param name="administerActionId">
        /// The id of the administer action
        /// </param>
        /// <param name="options">
        /// Options for the query
        /// </param>
        /// <returns>
        /// The administer action with the post status of the approval
        /// </returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        ExchangeObjectWithStatus<PostStatus> ApproveAdministerActionById([HiXClassId("MEDICAT_INFADMACT")] HiXObjectReference administerActionId, ServiceQueryOptions options);
        #endregion

        #region GetAdministerAction - NEW
        /// <summary>
        /// A function that supports Get InfusionAction, customizable with the given parameters
        /// </summary>
        /// <param name="administerActionId">
        /// The infusion administer action id, provide NIL if constructing data through actionTypeCode and prescribeActionId
        /// </param>
        /// <param name="dosageOnTimeId">
        /// dosage on time id
        /// </param>
        /// <param name="actionTypeCode">
        /// The action type. Expected type are:
        /// - Create
        /// - Confirm
        /// - Stop
        /// </param>
        /// <param name="prescribeActionId">
        /// The infusion prescribe action id
        /// </param>
        /// <param name="options">
        /// Options for the query
        /// </param>
        /// <returns>
        /// An instance of ExchangeObject class wraps MEDICAT_INFADMACT object
        /// </returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        ExchangeObject GetAdministerAction([HiXParameter(true), HiXClassId("MEDICAT_INFADMACT")]
                                                  HiXObjectReference administerActionId,
                                                  [HiXParameter(true), HiXClassId("MEDICAT_DOSISOPTIJD")]
                                                  HiXObjectReference dosageOnTimeId,
                                                  [HiXParameter(true)]
                                                  string actionTypeCode,
                                                  [HiXClassId("MEDICAT_INFPRSACT")]
                                                  [HiXParameter(true)]
                                                  HiXObjectReference prescribeActionId,
                                                  ServiceQueryOptions options);
        #endregion

        #region UpdateAdministerActionViewData - NEW
        /// <summary>
        /// Update administer action viewdata (height, speed, ...)
        /// </summary>
        /// <param name="administerActionId">
        /// The infusion administer action id, provide NIL if constructing data through actionTypeCode and prescribeActionId
        /// </param>
        /// <param name="dosageOnTimeId">
        /// dosage on time id
        /// </param>
        /// <param name="actionTypeCode">
        /// The action type. Expected type are:
        /// - Create
        /// - Confirm
        /// - Stop
        /// </param>
        /// <param name="prescribeActionId">
        /// The infusion prescribe action id
        /// </param>
        /// <param name="originalValues">
        /// A list of original values in ElementValue format with the action changed values as UPDATED
        /// </param>
        /// <param name="updatedValue">
        /// The updated value in ElementValue format
        /// </param>
        /// <param name="options">
        /// Options for the query object
        /// </param>
        [OperationContract]
        [HiXPatientRequired]
        [NotImplemented]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        ExchangeObject UpdateAdministerActionViewData(
            [HiXParameter(true), HiXClassId("MEDICAT_INFADMACT")]
            HiXObjectReference administerActionId,
            [HiXParameter(true), HiXClassId("MEDICAT_DOSISOPTIJD")]
            HiXObjectReference dosageOnTimeId,
            [HiXParameter(true)]
            string actionTypeCode,
            [HiXClassId("MEDICAT_INFPRSACT")]
            [HiXParameter(true)]
            HiXObjectReference prescribeActionId,
            List<ElementValue> originalValues,
            ElementValue updatedValue,
            ServiceQueryOptions options);
        #endregion

        #region UpdateAdministerActionViewData2 - NEW
        /// <summary>
        /// Update administer action viewdata (height, speed, ...) with mutations
        /// </summary>
        /// <param name="administerActionId">
        /// The infusion administer action id, provide NIL if constructing data through actionTypeCode and prescribeActionId
        /// </param>
        /// <param name="dosageOnTimeId">
        /// dosage on time id
        /// </param>
        /// <param name="actionTypeCode">
        /// The action type. Expected type are:
        /// - Create
        /// - Confirm
        /// - Stop
        /// </param>
        /// <param name="prescribeActionId">
        /// The infusion prescribe action id
        /// </param>
        /// <param name="mutations">
        /// A list of action element value changes
        /// </param>
        /// <param name="options">
        /// Options for the query object
        /// </param>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        ExchangeObject UpdateAdministerActionViewData2(
            [HiXParameter(true), HiXClassId("MEDICAT_INFADMACT")]
            HiXObjectReference administerActionId,
            [HiXParameter(true), HiXClassId("MEDICAT_DOSISOPTIJD")]
            HiXObjectReference dosageOnTimeId,
            [HiXParameter(true)]
            string actionTypeCode,
            [HiXClassId("MEDICAT_INFPRSACT")]
            [HiXParameter(true)]
            HiXObjectReference prescribeActionId,
            List<ElementValue> mutations,
            ServiceQueryOptions options);
        #endregion

        #region UpdateAdministerAction - NEW
        /// <summary>
        /// Administer administered action customizable with a list of element values for the given object. The new post format has a status available if the post has failed its validation.
        /// </summary>
        /// <param name="administerActionId">
        /// The infusion administer action id, provide NIL if constructing data through actionTypeCode and prescribeActionId
        /// </param>
        /// <param name="dosageOnTimeId">
        /// dosage on time id
        /// </param>
        /// <param name="actionTypeCode">
        /// The action type. Expected type are:
        /// - Create
        /// - Confirm
        /// - Stop
        /// </param>
        /// <param name="prescribeActionId">
        /// The infusion prescribe action id
        /// </param>
        /// <param name="values">
        /// A list of element values to administer
        /// </param>
        /// <param name="batchnumber">
        /// The batch number
        /// </param>
        /// <param name="options">
        /// Options for the query object
        /// </param>
        /// <returns>
        /// Post status of the administer action post.
        /// </returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        ExchangeObjectWithStatus<PostStatus> UpdateAdministerAction(
                                                  [HiXParameter(true),
                                                   HiXClassId("MEDICAT_INFADMACT")]
                                                  HiXObjectReference administerActionId,
                                                  [HiXParameter(true),
                                                   HiXClassId("MEDICAT_DOSISOPTIJD")]
                                                  HiXObjectReference dosageOnTimeId,
                                                  [HiXParameter(true)]
                                                  string actionTypeCode,
                                                  [HiXClassId("MEDICAT_INFPRSACT")]
                                                  [HiXParameter(true)]
                                                  HiXObjectReference prescribeActionId,
                                                  List<ElementValue> values,
                                                  string batchnumber,
                                                  ServiceQueryOptions options);
        #endregion

        #region AdministerAdministerAction - NEW
        /// <summary>
        /// Administer administered action customizable with a list of element values for the given object, based on a customizable scantype
        /// </summary>
        /// <param name="administerActionId">
        /// The infusion administer action id, provide NIL if constructing data through actionTypeCode and prescribeActionId
        /// </param>
        /// <param name="dosageOnTimeId">
        /// dosage on time id
        /// </param>
        /// <param name="actionTypeCode">
        /// The action type. Expected type are:
        /// - Create
        /// - Confirm
        /// - Stop
        /// </param>
        /// <param name="prescribeActionId">
        /// The infusion prescribe action id
        /// </param>
        /// <param name="values">
        /// A list of element values to administer
        /// </param>
        /// <param name="batchnumber">
        /// The batch number
        /// </param>
        /// <param name="scanTypeId">
        /// The scan type of the product
        /// </param>
        /// <param name="options">
        /// Options for the query object
        /// </param>
        /// <returns>
        /// Post status of the administer action post.
        /// </returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        ExchangeObjectWithStatus<PostStatus> AdministerAdministerAction(
            [HiXParameter(true)] 
            [HiXClassId("MEDICAT_INFADMACT")]
            HiXObjectReference administerActionId,
            [HiXParameter(true)] 
            [HiXClassId("MEDICAT_DOSISOPTIJD")]
            HiXObjectReference dosageOnTimeId,
            [HiXParameter(true)]
            string actionTypeCode,
            [HiXParameter(true)] 
            [HiXClassId("MEDICAT_INFPRSACT")]
            HiXObjectReference prescribeActionId,
            List<ElementValue> values,
            string batchnumber,
            [HiXClassId("MEDICAT_SCANTYPE")]
            HiXObjectReference scanTypeId,
            ServiceQueryOptions options);

        #endregion
    }

    /// <summary>
    /// This is the SM1 Infusion service contract with task based methods.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IInfusionService")]
    public interface IInfusionServiceAsync
    {
        #region UndoAsync
        /// <summary>
        /// Undo an administer action
        /// </summary>
        /// <param name="administerActionId">
        /// The id of the administer action
        /// </param>
        /// <returns>
        /// True if the undo succeeded
        /// </returns>
        [OperationContract(Name = "UndoAdministerAction")]
        [HiXPatientRequired]
        Task<bool> UndoAdministerActionAsync([HiXClassId("MEDICAT_INFADMACT")] HiXObjectReference administerActionId);

        #endregion

        #region ApproveAdministerActionAsync - NEW
        /// <summary>
        /// Approve an administer action by giving the id of the action
        /// </summary>
        /// <param name="administerActionId">
        /// The id of the administer action
        /// </param>
        /// <param name="options">
        /// Options for the query
        /// </param>
        /// <returns>
        /// The administer action with the post status of the approval
        /// </returns>
        [OperationContract(Name = "ApproveAdministerActionById")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        Task<ExchangeObjectWithStatus<PostStatus>> ApproveAdministerActionByIdAsync([HiXClassId("MEDICAT_INFADMACT")] HiXObjectReference administerActionId, ServiceQueryOptions options);
        #endregion

        #region GetAdministerActionAsync - NEW
        /// <summary>
        /// A function that supports Get InfusionAction, customizable with the given parameters
        /// </summary>
        /// <param name="administerActionId">
        /// The infusion administer action id, provide NIL if constructing data through actionTypeCode and prescribeActionId
        /// </param>
        /// <param name="dosageOnTimeId">
        /// dosage on time id
        /// </param>
        /// <param name="actionTypeCode">
        /// The action type. Expected type are:
        /// - Create
        /// - Confirm
        /// - Stop
        /// </param>
        /// <param name="prescribeActionId">
        /// The infusion prescribe action id
        /// </param>
        /// <param name="options">
        /// Options for the query
        /// </param>
        /// <returns>
        /// An instance of ExchangeObject class wraps MEDICAT_INFADMACT object
        /// </returns>
        [OperationContract(Name = "GetAdministerAction")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        Task<ExchangeObject> GetAdministerActionAsync([HiXParameter(true), HiXClassId("MEDICAT_INFADMACT")]
                                                  HiXObjectReference administerActionId,
                                                  [HiXParameter(true), HiXClassId("MEDICAT_DOSISOPTIJD")]
                                                  HiXObjectReference dosageOnTimeId,
                                                  [HiXParameter(true)]
                                                  string actionTypeCode,
                                                  [HiXClassId("MEDICAT_INFPRSACT")]
                                                  [HiXParameter(true)]
                                                  HiXObjectReference prescribeActionId,
                                                  ServiceQueryOptions options);
        #endregion

        #region UpdateAdministerActionViewDataAsync - NEW
        /// <summary>
        /// Update administer action viewdata (height, speed, ...)
        /// </summary>
        /// <param name="administerActionId">
        /// The infusion administer action id, provide NIL if constructing data through actionTypeCode and prescribeActionId
        /// </param>
        /// <param name="dosageOnTimeId">
        /// dosage on time id
        /// </param>
        /// <param name="actionTypeCode">
        /// The action type. Expected type are:
        /// - Create
        /// - Confirm
        /// - Stop
        /// </param>
        /// <param name="prescribeActionId">
        /// The infusion prescribe action id
        /// </param>
        /// <param name="originalValues">
        /// A list of original values in ElementValue format with the action changed values as UPDATED
        /// </param>
        /// <param name="updatedValue">
        /// The updated value in ElementValue format
        /// </param>
        /// <param name="options">
        /// Options for the query object
        /// </param>
        [OperationContract(Name = "UpdateAdministerActionViewData")]
        [HiXPatientRequired]
        [NotImplemented]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        Task<ExchangeObject> UpdateAdministerActionViewDataAsync(
            [HiXParameter(true), HiXClassId("MEDICAT_INFADMACT")]
            HiXObjectReference administerActionId,
            [HiXParameter(true), HiXClassId("MEDICAT_DOSISOPTIJD")]
            HiXObjectReference dosageOnTimeId,
            [HiXParameter(true)]
            string actionTypeCode,
            [HiXClassId("MEDICAT_INFPRSACT")]
            [HiXParameter(true)]
            HiXObjectReference prescribeActionId,
            List<ElementValue> originalValues,
            ElementValue updatedValue,
            ServiceQueryOptions options);
        #endregion

        #region UpdateAdministerActionViewData2Async - NEW
        /// <summary>
        /// Update administer action viewdata (height, speed, ...) with mutations
        /// </summary>
        /// <param name="administerActionId">
        /// The infusion administer action id, provide NIL if constructing data through actionTypeCode and prescribeActionId
        /// </param>
        /// <param name="dosageOnTimeId">
        /// dosage on time id
        /// </param>
        /// <param name="actionTypeCode">
        /// The action type. Expected type are:
        /// - Create
        /// - Confirm
        /// - Stop
        /// </param>
        /// <param name="prescribeActionId">
        /// The infusion prescribe action id
        /// </param>
        /// <param name="mutations">
        /// A list of action element value changes
        /// </param>
        /// <param name="options">
        /// Options for the query object
        /// </param>
        [OperationContract(Name = "UpdateAdministerActionViewData2")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        Task<ExchangeObject> UpdateAdministerActionViewData2Async(
            [HiXParameter(true), HiXClassId("MEDICAT_INFADMACT")]
            HiXObjectReference administerActionId,
            [HiXParameter(true), HiXClassId("MEDICAT_DOSISOPTIJD")]
            HiXObjectReference dosageOnTimeId,
            [HiXParameter(true)]
            string actionTypeCode,
            [HiXClassId("MEDICAT_INFPRSACT")]
            [HiXParameter(true)]
            HiXObjectReference prescribeActionId,
            List<ElementValue> mutations,
            ServiceQueryOptions options);
        #endregion

        #region UpdateAdministerActionAsync - NEW
        /// <summary>
        /// Administer administered action customizable with a list of element values for the given object. The new post format has a status available if the post has failed its validation.
        /// </summary>
        /// <param name="administerActionId">
        /// The infusion administer action id, provide NIL if constructing data through actionTypeCode and prescribeActionId
        /// </param>
        /// <param name="dosageOnTimeId">
        /// dosage on time id
        /// </param>
        /// <param name="actionTypeCode">
        /// The action type. Expected type are:
        /// - Create
        /// - Confirm
        /// - Stop
        /// </param>
        /// <param name="prescribeActionId">
        /// The infusion prescribe action id
        /// </param>
        /// <param name="values">
        /// A list of element values to administer
        /// </param>
        /// <param name="batchnumber">
        /// The batch number
        /// </param>
        /// <param name="options">
        /// Options for the query object
        /// </param>
        /// <returns>
        /// Post status of the administer action post.
        /// </returns>
        [OperationContract(Name = "UpdateAdministerAction")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        Task<ExchangeObjectWithStatus<PostStatus>> UpdateAdministerActionAsync(
            [HiXParameter(true),
             HiXClassId("MEDICAT_INFADMACT")]
            HiXObjectReference administerActionId,
            [HiXParameter(true),
             HiXClassId("MEDICAT_DOSISOPTIJD")]
            HiXObjectReference dosageOnTimeId,
            [HiXParameter(true)]
            string actionTypeCode,
            [HiXClassId("MEDICAT_INFPRSACT")]
            [HiXParameter(true)]
            HiXObjectReference prescribeActionId,
            List<ElementValue> values,
            string batchnumber,
            ServiceQueryOptions options);
        #endregion

        #region AdministerAdministerActionAsync - NEW
        /// <summary>
        /// Administer administered action customizable with a list of element values for the given object, based on a customizable scantype
        /// </summary>
        /// <param name="administerActionId">
        /// The infusion administer action id, provide NIL if constructing data through actionTypeCode and prescribeActionId
        /// </param>
        /// <param name="dosageOnTimeId">
        /// dosage on time id
        /// </param>
        /// <param name="actionTypeCode">
        /// The action type. Expected type are:
        /// - Create
        /// - Confirm
        /// - Stop
        /// </param>
        /// <param name="prescribeActionId">
        /// The infusion prescribe action id
        /// </param>
        /// <param name="values">
        /// A list of element values to administer
        /// </param>
        /// <param name="batchnumber">
        /// The batch number
        /// </param>
        /// <param name="scanTypeId">
        /// The scan type of the product
        /// </param>
        /// <param name="options">
        /// Options for the query object
        /// </param>
        /// <returns>
        /// Post status of the administer action post.
        /// </returns>
        [OperationContract(Name = "AdministerAdministerAction")]
        [HiXPatientRequired]
        [return: HiXClassId("MEDICAT_INFADMACT")]
        Task<ExchangeObjectWithStatus<PostStatus>> AdministerAdministerActionAsync(
            [HiXParameter(true)]
            [HiXClassId("MEDICAT_INFADMACT")]
            HiXObjectReference administerActionId,
            [HiXParameter(true)]
            [HiXClassId("MEDICAT_DOSISOPTIJD")]
            HiXObjectReference dosageOnTimeId,
            [HiXParameter(true)]
            string actionTypeCode,
            [HiXParameter(true)]
            [HiXClassId("MEDICAT_INFPRSACT")]
            HiXObjectReference prescribeActionId,
            List<ElementValue> values,
            string batchnumber,
            [HiXClassId("MEDICAT_SCANTYPE")]
            HiXObjectReference scanTypeId,
            ServiceQueryOptions options);

        #endregion
    }
}
