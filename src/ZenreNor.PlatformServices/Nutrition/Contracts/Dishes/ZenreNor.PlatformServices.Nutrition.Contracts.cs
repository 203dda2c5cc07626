/*
 * Declares the wire contract for dish lists and two remote services in the nutrition area. Three
 * dish records (consumed, issued and ordered) each pair a dish reference with a quantity and
 * either a unit or a portion reference. They are set once through a constructor and sent as data
 * contracts. One service looks up dishes by search text or by menu template, in a blocking form
 * and a task-based form that share contract and operation names. The other declares operations
 * that create, update and step an extra menu between the ordered, issued and consumed stages,
 * taking lists of these records and returning the extra menu as one exchange object.
 */
namespace ZenreNor.PlatformServices.Nutrition.Contracts.Dishes
{
    using ZenreNor.PlatformServices.Shared.Protocol;
    using System;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Records one consumed dish line. Both the Serializable and DataContract markers are applied,
    /// so the type can travel through runtime serialization as well as data contract serialization.
    /// The DataMember properties are the only members written to the contract.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ConsumedDish
    {
        
        /// <summary>
        /// Carries the class-id attribute with the dish class string, which tags this reference as
        /// pointing at a dish object. The same tag sits on the Dish property of all three dish
        /// records, so the three agree on what a dish reference means.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_DISH")]
        public ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference Dish { get; private set; }
        
        /// <summary>
        /// Nullable, so a consumed line can be sent with no amount at all; the record can then be
        /// told apart from one whose amount is zero. OrderedDish uses a plain double here instead,
        /// so an ordered line always carries a number.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Quantity { get; private set; }
        
        /// <summary>
        /// Tagged with a different class-id string from Dish, so the unit reference is marked as a
        /// separate kind of object. IssuedDish has this same pair of a nullable amount plus a unit
        /// reference, while OrderedDish swaps it for a portion reference.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("EENH_EENHEDEN")]
        public ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference QuantityUnit { get; private set; }
        
        /// <summary>
        /// Private, so code outside the class cannot create an empty record and fill it in. The
        /// private setters mean values can only come from the public constructor or from
        /// serialization.
        /// </summary>
        private ConsumedDish()
        {
        }
        
        /// <summary>
        /// Copies the three arguments into the properties unchanged, with no null or range checks.
        /// A null dish reference, a null quantity or a negative number is stored as given.
        /// </summary>
        public ConsumedDish(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dish, System.Nullable<double> quantity, ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference quantityUnit)
        {
            this.Dish = dish;
            this.Quantity = quantity;
            this.QuantityUnit = quantityUnit;
        }
    }
    
    /// <summary>
    /// Same shape as ConsumedDish: a dish reference, a nullable amount and a unit reference, all
    /// fixed at construction. It is the line type that the issued-stage operations of the extra
    /// menu service take.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class IssuedDish
    {
        
        /// <summary>
        /// Tagged with the same dish class string as the other records' Dish property.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_DISH")]
        public ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference Dish { get; private set; }
        
        /// <summary>
        /// Nullable, matching ConsumedDish, so an issued line may leave the amount unset rather
        /// than send zero.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Quantity { get; private set; }
        
        /// <summary>
        /// Carries the same unit class string as ConsumedDish.QuantityUnit. A reference can
        /// therefore be copied straight from an issued line to a consumed line without changing its
        /// tag.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("EENH_EENHEDEN")]
        public ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference QuantityUnit { get; private set; }
        
        /// <summary>
        /// Private, for the same reason as in ConsumedDish. Instances come only from the public
        /// constructor or from deserialization.
        /// </summary>
        private IssuedDish()
        {
        }
        
        /// <summary>
        /// Stores the arguments as given. No validation is done on the dish reference, the amount
        /// or the unit.
        /// </summary>
        public IssuedDish(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dish, System.Nullable<double> quantity, ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference quantityUnit)
        {
            this.Dish = dish;
            this.Quantity = quantity;
            this.QuantityUnit = quantityUnit;
        }
    }
    
    /// <summary>
    /// Ordered line record. Unlike the other two records, its amount is required and it refers to a
    /// portion instead of a unit. For example, an order of two portions is sent as Quantity 2 with
    /// a reference to the chosen portion.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class OrderedDish
    {
        
        /// <summary>
        /// Same dish class tag as the other records, so a dish picked when ordering can be passed
        /// unchanged into later issued or consumed lines.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_DISH")]
        public ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference Dish { get; private set; }
        
        /// <summary>
        /// Plain double. A caller that has no amount must still send a number, and a record that
        /// arrives without this member will hold the type's default of zero.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Quantity { get; private set; }
        
        /// <summary>
        /// Tagged with a portion class string instead of the unit class used by the other two
        /// records. The amount is therefore counted in portions of this referenced object.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_PORTION")]
        public ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference Portion { get; private set; }
        
        /// <summary>
        /// Private, so outside code cannot build an empty ordered line. Serializers can still
        /// create instances.
        /// </summary>
        private OrderedDish()
        {
        }
        
        /// <summary>
        /// Takes a non-nullable quantity, so the compiler makes every caller supply a value. The
        /// dish and portion references are stored without checks.
        /// </summary>
        public OrderedDish(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference dish, double quantity, ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference portion)
        {
            this.Dish = dish;
            this.Quantity = quantity;
            this.Portion = portion;
        }
    }
}


namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
    /// <summary>
    /// Dish lookup contract. Both operations return an exchange collection whose items are tagged
    /// with the dish class string, and the ServiceContract attribute fixes the contract namespace
    /// shared with the other services here.
    /// </summary>
    [ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IDishConfigurationService
    {
        
        /// <summary>
        /// Free-text search over dishes. The query options come from the shared protocol library
        /// and are passed along with the search text. No security-level attribute is set here,
        /// unlike the menu-template operation below.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_DISH")]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetDishes(string searchCriteria, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options);
        
        /// <summary>
        /// Returns dishes linked to one menu template, which is named by a reference tagged with
        /// the menu template class string. It carries an explicit minimum security level of Public,
        /// which the plain search operation lacks.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.Public)]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_DISH")]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAdditionalDishesForMenuInput(
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MENUTEMPLATE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTemplate, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options);
    }
    
    /// <summary>
    /// Task-based twin of IDishConfigurationService. The Name argument gives it the same contract
    /// name as the blocking interface, and each operation's Name matches the blocking method, so a
    /// caller can use either interface against one service. Keep the names in step if an operation
    /// is renamed.
    /// </summary>
    [ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract", Name="IDishConfigurationService")]
    public interface IDishConfigurationServiceAsync
    {
        
        /// <summary>
        /// The Name argument maps this Async-suffixed method onto the GetDishes operation. The
        /// parameters and the return tag match the blocking version, with the collection wrapped in
        /// a Task.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetDishes")]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_DISH")]
         System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetDishesAsync(string searchCriteria, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options);
        
        /// <summary>
        /// Mirrors GetAdditionalDishesForMenuInput, including the Public minimum security level and
        /// the menu template tag on the parameter. Any change to the attributes on one interface
        /// has to be copied to the other, or the two will describe different operations.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetAdditionalDishesForMenuInput")]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.Public)]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_DISH")]
         System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetAdditionalDishesForMenuInputAsync(
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MENUTEMPLATE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTemplate, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options);
    }
}


namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
    using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
    
    
    /// <summary>
    /// Extra menu contract. It declares an Add and an Update per stage (ordered, issued, consumed),
    /// two forward steps from ordered to issued, two forward steps from issued to consumed, and two
    /// backward steps. Every operation returns one exchange object tagged with the extra menu class
    /// string, and every one carries the patient-required attribute set to CheckPermission.
    /// </summary>
    [ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IExtraMenuService
    {
        
        /// <summary>
        /// Creates an extra menu at the ordered stage for the given date. The four context
        /// references each carry the class-id and parameter attributes. menuTargetGroup and
        /// mealMoment get their class string twice, once by position and once by the named ClassId.
        /// The flags noMealOrdered, isChecked, chargePatient and resolveMenuConflicts are passed as
        /// given.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddOrderedExtraMenu(
                    System.DateTime date, 
                    System.Collections.Generic.List<ZenreNor.PlatformServices.Nutrition.Contracts.Dishes.OrderedDish> orderedDishes, 
                    bool noMealOrdered, 
                    bool isChecked, 
                    bool chargePatient, 
                    bool resolveMenuConflicts, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MENUTARGETGROUP")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MENUTARGETGROUP")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTargetGroup, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MEAL")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MEAL")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference mealMoment, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MENUTEMPLATE")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTemplate, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_RECCURPAT")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference recurrencePattern, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
        
        /// <summary>
        /// Changes an existing ordered-stage extra menu, which is picked out by its reference. It
        /// takes the same dish list and flags as AddOrderedExtraMenu but no date or context
        /// references, since the menu already exists.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject UpdateOrderedExtraMenu(
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference extraMenu, 
                    System.Collections.Generic.List<ZenreNor.PlatformServices.Nutrition.Contracts.Dishes.OrderedDish> orderedDishes, 
                    bool noMealOrdered, 
                    bool isChecked, 
                    bool chargePatient, 
                    bool resolveMenuConflicts, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
        
        /// <summary>
        /// Creates an extra menu at the issued stage. It takes IssuedDish lines and an approval
        /// flag in place of the ordered stage's noMealOrdered and isChecked. The context references
        /// carry the same tags as AddOrderedExtraMenu.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddIssuedExtraMenu(
                    System.DateTime date, 
                    System.Collections.Generic.List<ZenreNor.PlatformServices.Nutrition.Contracts.Dishes.IssuedDish> issuedDishes, 
                    bool isIssuedDishesApproved, 
                    bool chargePatient, 
                    bool resolveMenuConflicts, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MENUTARGETGROUP")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MENUTARGETGROUP")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTargetGroup, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MEAL")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MEAL")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference mealMoment, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MENUTEMPLATE")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTemplate, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_RECCURPAT")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference recurrencePattern, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
        
        /// <summary>
        /// Updates an issued-stage extra menu through its reference. The flag set is the same as
        /// AddIssuedExtraMenu's, and it takes no date or context references.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject UpdateIssuedExtraMenu(
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference extraMenu, 
                    System.Collections.Generic.List<ZenreNor.PlatformServices.Nutrition.Contracts.Dishes.IssuedDish> issuedDishes, 
                    bool isIssuedDishesApproved, 
                    bool chargePatient, 
                    bool resolveMenuConflicts, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
        
        /// <summary>
        /// Creates an extra menu at the consumed stage from ConsumedDish lines, with its own
        /// approval flag. The other arguments follow the same pattern as the other two Add
        /// operations.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddConsumedExtraMenu(
                    System.DateTime date, 
                    System.Collections.Generic.List<ZenreNor.PlatformServices.Nutrition.Contracts.Dishes.ConsumedDish> consumedDishes, 
                    bool isConsumedDishesApproved, 
                    bool chargePatient, 
                    bool resolveMenuConflicts, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MENUTARGETGROUP")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MENUTARGETGROUP")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTargetGroup, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MEAL")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MEAL")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference mealMoment, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MENUTEMPLATE")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTemplate, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_RECCURPAT")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference recurrencePattern, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
        
        /// <summary>
        /// Updates a consumed-stage extra menu through its reference. Like the other Update
        /// operations, it replaces the date and context references with the extra menu reference.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject UpdateConsumedExtraMenu(
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference extraMenu, 
                    System.Collections.Generic.List<ZenreNor.PlatformServices.Nutrition.Contracts.Dishes.ConsumedDish> consumedDishes, 
                    bool isConsumedDishesApproved, 
                    bool chargePatient, 
                    bool resolveMenuConflicts, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
        
        /// <summary>
        /// Forward step for an existing menu from the ordered stage to the issued stage. It takes
        /// the current ordered lines and noMealOrdered, has no isChecked flag, and still takes
        /// resolveMenuConflicts.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject ProceedToIssuedDishesRegistrationForExtraMenu(
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference extraMenu, 
                    System.Collections.Generic.List<ZenreNor.PlatformServices.Nutrition.Contracts.Dishes.OrderedDish> orderedDishes, 
                    bool noMealOrdered, 
                    bool chargePatient, 
                    bool resolveMenuConflicts, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
        
        /// <summary>
        /// Same forward step as ProceedToIssuedDishesRegistrationForExtraMenu, but for a menu that
        /// does not exist yet. It therefore takes a date and the four tagged context references
        /// instead of an extra menu reference.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject ProceedToIssuedDishesRegistrationForNewExtraMenu(
                    System.DateTime date, 
                    System.Collections.Generic.List<ZenreNor.PlatformServices.Nutrition.Contracts.Dishes.OrderedDish> orderedDishes, 
                    bool noMealOrdered, 
                    bool chargePatient, 
                    bool resolveMenuConflicts, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MENUTARGETGROUP")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MENUTARGETGROUP")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTargetGroup, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MEAL")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MEAL")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference mealMoment, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MENUTEMPLATE")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTemplate, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_RECCURPAT")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference recurrencePattern, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
        
        /// <summary>
        /// Forward step from the issued stage to the consumed stage for an existing menu. The list
        /// parameter is named issuedDish even though it holds many IssuedDish lines. This step
        /// takes neither an approval flag nor resolveMenuConflicts.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject ProceedToConsumedDishesRegistrationForExtraMenu(
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference extraMenu, 
                    System.Collections.Generic.List<ZenreNor.PlatformServices.Nutrition.Contracts.Dishes.IssuedDish> issuedDish, 
                    bool chargePatient, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
        
        /// <summary>
        /// New-menu form of the issued-to-consumed step. It takes a date, the issued lines and the
        /// context references, and, like the existing-menu form, it takes no conflict flag.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject ProceedToConsumedDishesRegistrationForNewExtraMenu(
                    System.DateTime date, 
                    System.Collections.Generic.List<ZenreNor.PlatformServices.Nutrition.Contracts.Dishes.IssuedDish> issuedDishes, 
                    bool chargePatient, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MENUTARGETGROUP")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MENUTARGETGROUP")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTargetGroup, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MEAL")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="NUT_MEAL")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference mealMoment, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_MENUTEMPLATE")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference menuTemplate, 
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_RECCURPAT")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference recurrencePattern, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
        
        /// <summary>
        /// Backward step to the ordered stage. It takes only the menu reference, chargePatient and
        /// view options, with no dish lines, so the call itself carries no changes to the lines.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject ReturnToOrderedDishesRegistrationForExtraMenu(
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference extraMenu, 
                    bool chargePatient, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
        
        /// <summary>
        /// Backward step to the issued stage. It takes just the menu reference and view options,
        /// which makes it the only stage-changing operation here without a chargePatient flag.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [return: ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")]
        [ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredAttribute(PatientRequired=ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType.CheckPermission)]
        ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject ReturnToIssuedDishesRegistrationForExtraMenu(
                    [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_EXTRAMENU")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference extraMenu, 
                    ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options);
    }
}
