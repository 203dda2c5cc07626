/*
 * Builds platform service callers for patient menus. Each builder picks a service call definition
 * that matches the kind of menu, hands it to the inherited Factory, and returns the resulting
 * IServiceCaller. Methods that create a new menu choose by a menu selection type code, which they
 * also wrap as a reference of class MenuSelectionType. Methods that act on an existing menu choose
 * by the ClassId of the reference they are given. A kind with no matching branch returns null
 * instead of throwing, and the async members report whether the platform offers a feature before
 * any of these builders is used.
 */
using ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using System;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nutrition.Repositories.Base;
using ZenreNor.Mobile.Modules.Nutrition.Constants;

namespace ZenreNor.Mobile.Modules.Nutrition.Repositories
{
    /// <summary>
    /// Contains the needed information for the nutrition patient menu's, including services that need to be called on the platform.
    /// </summary>
    public class PatientMenuRepository : NutritionBaseRepository, IPatientMenuRepository
    {
        /// <summary>
        /// Instance of a PatientMenuRepository.
        /// </summary>
        public static PatientMenuRepository Instance => (PatientMenuRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPatientMenuRepository>();

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<NewPatientMenu> AddOrderableIssuableConsumablePatientMenuServiceCaller(
            DateTime date,
            string menuSelectionTypeCode,
            HiXObjectReference menuTargetGroup = null,
            HiXObjectReference mealMoment = null,
            HiXObjectReference menuTemplate = null,
            HiXObjectReference recurrencePattern = null)
        {
            // The code is wrapped as an object reference before the switch runs. An unknown code
            // therefore still builds this reference, and it is simply dropped when the default
            // branch returns null.
            HiXObjectReference menuSelectionType = new HiXObjectReference(classId: ClassNames.MenuSelectionType, objectId: menuSelectionTypeCode);
            // The raw code string, not the wrapped reference, selects the definition. This builder
            // has five branches: Regular, Relation, Extra, Custom and Birthday. A code equal to
            // MenuSelectionTypes.MenuSelectionTypeExtra is accepted here, while the ordered,
            // issued and consumed builders further down have no Extra branch. A null code matches
            // no case label and falls through to default.
            switch (menuSelectionTypeCode)
            {
                // All five branches forward the same six named arguments and differ only in the
                // definition type. A new parameter therefore has to be added to five constructors
                // and five calls here.
                case MenuSelectionTypes.MenuSelectionTypeRegular:
                    {
                        // The caller is typed to NewPatientMenu. The ordered, issued, consumed and
                        // phase builders produce PatientMenu callers, so code consuming the result
                        // must expect the type that matches the method it called.
                        return Factory.CreateObjectServiceCaller<NewPatientMenu>(serviceCallDefinition: new AddOrderableIssuableConsumableRegularMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                // Relation menus get their own definition type but receive exactly the same values
                // as the regular branch, including the wrapped selection type built above.
                case MenuSelectionTypes.MenuSelectionTypeRelation:
                    {
                        return Factory.CreateObjectServiceCaller<NewPatientMenu>(serviceCallDefinition: new AddOrderableIssuableConsumableRelationMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                // Extra has a branch here and in the two previous-day copy methods. Every ordered,
                // issued, consumed and phase builder in this class returns null for it.
                case MenuSelectionTypes.MenuSelectionTypeExtra:
                    {
                        // The optional references (target group, meal moment, template, recurrence
                        // pattern) default to null, and a null is forwarded unchanged to the
                        // definition.
                        return Factory.CreateObjectServiceCaller<NewPatientMenu>(serviceCallDefinition: new AddOrderableIssuableConsumableExtraMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                // Custom menus follow the same pattern. Only the constructed definition type
                // changes, and the wrapped selection type still carries the original code.
                case MenuSelectionTypes.MenuSelectionTypeCustom:
                    {
                        return Factory.CreateObjectServiceCaller<NewPatientMenu>(serviceCallDefinition: new AddOrderableIssuableConsumableCustomMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                case MenuSelectionTypes.MenuSelectionTypeBirthday:
                    {
                        // The this qualifier reaches the same inherited Factory member that the
                        // other branches use without it. It does not change which factory builds
                        // the caller.
                        return this.Factory.CreateObjectServiceCaller<NewPatientMenu>(serviceCallDefinition: new AddOrderableIssuableConsumableBirthdayMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                // Case labels are compared with ordinary string equality, which is ordinal and
                // case-sensitive. A code that differs from a constant only in letter case
                // therefore ends up here.
                default:
                    {
                        // Returning null, rather than throwing, is the not-supported signal for
                        // this method. A caller that uses the result without a null check gets a
                        // NullReferenceException later.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> GetOrderableIssuableConsumablePatientMenu(HiXObjectReference patientMenu)
        {
            // An existing menu is dispatched on its reference's ClassId, which is checked against
            // ClassNames constants. A null patientMenu throws NullReferenceException on this
            // property access before any branch runs.
            switch (patientMenu.ClassId)
            {
                // The same five kinds as the orderable builder above are supported, but they are
                // matched by class name instead of by selection code.
                case ClassNames.RegularMenu:
                    {
                        // The whole reference is passed to the get definition, so the definition
                        // receives the object id as well as the class id used for dispatch.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new GetOrderableIssuableConsumableRegularMenuServiceCallDefinition(patientMenu));
                    }
                case ClassNames.RelationMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new GetOrderableIssuableConsumableRelationMenuServiceCallDefinition(patientMenu));
                    }
                // Extra menus can be read here even though they cannot be updated through the
                // ordered, issued or consumed update methods below.
                case ClassNames.ExtraMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new GetOrderableIssuableConsumableExtraMenuServiceCallDefinition(patientMenu));
                    }
                case ClassNames.CustomMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new GetOrderableIssuableConsumableCustomMenuServiceCallDefinition(patientMenu));
                    }
                case ClassNames.BirthdayMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new GetOrderableIssuableConsumableBirthdayMenuServiceCallDefinition(patientMenu));
                    }
                // A reference whose ClassId names a non-menu class, such as
                // ClassNames.MenuSelectionType, lands here and yields null.
                default:
                    {
                        // Null here means the reference's class has no read definition. It does
                        // not mean the menu was not found.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> AddOrderedPatientMenuV1(DateTime date, string menuSelectionTypeCode, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, HiXObjectReference menuTargetGroup = null, HiXObjectReference mealMoment = null, HiXObjectReference menuTemplate = null, HiXObjectReference recurrencePattern = null)
        {
            // Besides the date, the wrapped code and the four optional references, this builder
            // forwards the ordered dishes and the noMealOrdered and isChecked flags.
            HiXObjectReference menuSelectionType = new HiXObjectReference(classId: ClassNames.MenuSelectionType, objectId: menuSelectionTypeCode);
            // Four kinds are handled. An Extra code reaches default and returns null, unlike in
            // AddOrderableIssuableConsumablePatientMenuServiceCaller, which accepts it.
            switch (menuSelectionTypeCode)
            {
                // The V1 definitions take no preparation round. AddOrderedPatientMenu is the
                // variant that forwards one, and nothing in this class chooses between the two.
                case MenuSelectionTypes.MenuSelectionTypeRegular:
                    {
                        // orderedDishes is handed on as the same List instance without copying or
                        // checking it. An empty list, or a null one, reaches the definition
                        // exactly as the caller passed it.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddOrderedRegularMenuServiceCallDefinitionV1(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                // The relation branch forwards the same nine arguments in the same named form as
                // the regular branch.
                case MenuSelectionTypes.MenuSelectionTypeRelation:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddOrderedRelationMenuServiceCallDefinitionV1(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                // The Custom branch follows directly after Relation because this V1 builder has no
                // Extra branch between them.
                case MenuSelectionTypes.MenuSelectionTypeCustom:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddOrderedCustomMenuServiceCallDefinitionV1(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                // The Birthday branch is the last supported kind. Any further code value falls
                // through to the null default.
                case MenuSelectionTypes.MenuSelectionTypeBirthday:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddOrderedBirthdayMenuServiceCallDefinitionV1(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                // Codes for Extra, null codes and unknown codes all end here.
                default:
                    {
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> UpdateOrderedPatientMenuV1(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked)
        {
            // Updating an existing ordered menu dispatches on ClassId. ClassNames.ExtraMenu has no
            // branch, so an extra menu reference returns null.
            switch (patientMenu.ClassId)
            {
                case ClassNames.RegularMenu:
                    {
                        // Only the menu reference, the dishes and the two flags are sent. The date
                        // and selection type are not resent, because the existing menu is
                        // identified by its reference.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateOrderedRegularMenuServiceCallDefinitionV1(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked));
                    }
                // Relation menus use their own V1 update definition with the same four named
                // values.
                case ClassNames.RelationMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateOrderedRelationMenuServiceCallDefinitionV1(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked));
                    }
                case ClassNames.CustomMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateOrderedCustomMenuServiceCallDefinitionV1(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked));
                    }
                case ClassNames.BirthdayMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateOrderedBirthdayMenuServiceCallDefinitionV1(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked));
                    }
                // ExtraMenu and any unrecognised class end here with null.
                default:
                    {
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> AddOrderedPatientMenu(DateTime date, string menuSelectionTypeCode, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, HiXObjectReference menuTargetGroup = null, HiXObjectReference mealMoment = null, HiXObjectReference menuTemplate = null, HiXObjectReference recurrencePattern = null, HiXObjectReference preparationRound = null)
        {
            // This builder differs from AddOrderedPatientMenuV1 only by the trailing
            // preparationRound reference. It defaults to null and is forwarded to all four
            // branches.
            HiXObjectReference menuSelectionType = new HiXObjectReference(classId: ClassNames.MenuSelectionType, objectId: menuSelectionTypeCode);
            // The supported set matches the V1 builder: Regular, Relation, Custom and Birthday. An
            // Extra code again returns null.
            switch (menuSelectionTypeCode)
            {
                case MenuSelectionTypes.MenuSelectionTypeRegular:
                    {
                        // Named arguments keep the ten values bound to the right constructor
                        // parameters even though five of them share the HiXObjectReference type.
                        // Switching to positional arguments could silently swap two references.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddOrderedRegularMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern,
                            preparationRound: preparationRound));
                    }
                // The relation definition receives the same ten values, including
                // preparationRound.
                case MenuSelectionTypes.MenuSelectionTypeRelation:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddOrderedRelationMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern,
                            preparationRound: preparationRound));
                    }
                // The Custom branch mirrors the others. Only the constructed definition type
                // changes.
                case MenuSelectionTypes.MenuSelectionTypeCustom:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddOrderedCustomMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern,
                            preparationRound: preparationRound));
                    }
                // Birthday is the last handled code, and everything else goes to the default
                // branch.
                case MenuSelectionTypes.MenuSelectionTypeBirthday:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddOrderedBirthdayMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern,
                            preparationRound: preparationRound));
                    }
                default:
                    {
                        // Null signals an unsupported selection code, exactly as in the V1
                        // builder.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> UpdateOrderedPatientMenu(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, HiXObjectReference preparationRound = null)
        {
            // A null patientMenu throws here before the optional preparationRound is looked at.
            // Otherwise the four supported classes mirror UpdateOrderedPatientMenuV1.
            switch (patientMenu.ClassId)
            {
                case ClassNames.RegularMenu:
                    {
                        // preparationRound is forwarded as given, so leaving it at its default
                        // sends null to the definition.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateOrderedRegularMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            preparationRound: preparationRound));
                    }
                // The relation update receives the same five named values as the regular one.
                case ClassNames.RelationMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateOrderedRelationMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            preparationRound: preparationRound));
                    }
                case ClassNames.CustomMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateOrderedCustomMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            preparationRound: preparationRound));
                    }
                case ClassNames.BirthdayMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateOrderedBirthdayMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            isChecked: isChecked,
                            preparationRound: preparationRound));
                    }
                // An extra menu, or any other class, produces null instead of a caller.
                default:
                    {
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> AddIssuedPatientMenu(DateTime date, string menuSelectionTypeCode, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, HiXObjectReference menuTargetGroup = null, HiXObjectReference mealMoment = null, HiXObjectReference menuTemplate = null, HiXObjectReference recurrencePattern = null)
        {
            // Issued builders carry IssuedDish items and a single isIssuedDishesApproved flag in
            // place of the ordered builders' noMealOrdered and isChecked flags.
            HiXObjectReference menuSelectionType = new HiXObjectReference(classId: ClassNames.MenuSelectionType, objectId: menuSelectionTypeCode);
            // Regular, Relation, Custom and Birthday are handled. An Extra code returns null.
            switch (menuSelectionTypeCode)
            {
                case MenuSelectionTypes.MenuSelectionTypeRegular:
                    {
                        // The issued dishes list and the approval flag go to the definition next
                        // to the same date, selection type and optional references that the other
                        // add builders use.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddIssuedRegularMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            issuedDishes: issuedDishes,
                            isIssuedDishesApproved: isIssuedDishesApproved,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                case MenuSelectionTypes.MenuSelectionTypeRelation:
                    {
                        // The relation issued definition receives the same eight named values.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddIssuedRelationMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            issuedDishes: issuedDishes,
                            isIssuedDishesApproved: isIssuedDishesApproved,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                case MenuSelectionTypes.MenuSelectionTypeCustom:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddIssuedCustomMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            issuedDishes: issuedDishes,
                            isIssuedDishesApproved: isIssuedDishesApproved,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                case MenuSelectionTypes.MenuSelectionTypeBirthday:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddIssuedBirthdayMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            issuedDishes: issuedDishes,
                            isIssuedDishesApproved: isIssuedDishesApproved,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                // An unsupported code gives null without building any definition.
                default:
                    {
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> UpdateIssuedPatientMenu(HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved)
        {
            // Dispatch is on the existing menu's ClassId. The update sends only the reference, the
            // dishes and the approval flag.
            switch (patientMenu.ClassId)
            {
                case ClassNames.RegularMenu:
                    {
                        // The same issuedDishes instance is passed on without being copied.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateIssuedRegularMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            issuedDishes: issuedDishes,
                            isIssuedDishesApproved: isIssuedDishesApproved));
                    }
                case ClassNames.RelationMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateIssuedRelationMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            issuedDishes: issuedDishes,
                            isIssuedDishesApproved: isIssuedDishesApproved));
                    }
                case ClassNames.CustomMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateIssuedCustomMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            issuedDishes: issuedDishes,
                            isIssuedDishesApproved: isIssuedDishesApproved));
                    }
                case ClassNames.BirthdayMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateIssuedBirthdayMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            issuedDishes: issuedDishes,
                            isIssuedDishesApproved: isIssuedDishesApproved));
                    }
                // An extra menu reference, or any other class, yields null here.
                default:
                    {
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> AddConsumedPatientMenu(DateTime date, string menuSelectionTypeCode, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, HiXObjectReference menuTargetGroup = null, HiXObjectReference mealMoment = null, HiXObjectReference menuTemplate = null, HiXObjectReference recurrencePattern = null)
        {
            // Consumed builders mirror the issued ones but take ConsumedDish items and an
            // isConsumedDishesApproved flag.
            HiXObjectReference menuSelectionType = new HiXObjectReference(classId: ClassNames.MenuSelectionType, objectId: menuSelectionTypeCode);
            // The same four kinds are handled as in the issued builder. An Extra code falls
            // through to null.
            switch (menuSelectionTypeCode)
            {
                case MenuSelectionTypes.MenuSelectionTypeRegular:
                    {
                        // The approval flag is forwarded unchanged. Nothing here links it to the
                        // contents of consumedDishes.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddConsumedRegularMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            consumedDishes: consumedDishes,
                            isConsumedDishesApproved: isConsumedDishesApproved,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                case MenuSelectionTypes.MenuSelectionTypeRelation:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddConsumedRelationMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            consumedDishes: consumedDishes,
                            isConsumedDishesApproved: isConsumedDishesApproved,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                case MenuSelectionTypes.MenuSelectionTypeCustom:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddConsumedCustomMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            consumedDishes: consumedDishes,
                            isConsumedDishesApproved: isConsumedDishesApproved,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                case MenuSelectionTypes.MenuSelectionTypeBirthday:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new AddConsumedBirthdayMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            consumedDishes: consumedDishes,
                            isConsumedDishesApproved: isConsumedDishesApproved,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                // Null marks an unsupported selection code.
                default:
                    {
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> UpdateConsumedPatientMenu(HiXObjectReference patientMenu, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved)
        {
            // Updating consumed dishes dispatches on ClassId, and a null reference throws on this
            // access.
            switch (patientMenu.ClassId)
            {
                case ClassNames.RegularMenu:
                    {
                        // Only the reference, the consumed dishes and the approval flag reach the
                        // definition.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateConsumedRegularMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            consumedDishes: consumedDishes,
                            isConsumedDishesApproved: isConsumedDishesApproved));
                    }
                case ClassNames.RelationMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateConsumedRelationMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            consumedDishes: consumedDishes,
                            isConsumedDishesApproved: isConsumedDishesApproved));
                    }
                case ClassNames.CustomMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateConsumedCustomMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            consumedDishes: consumedDishes,
                            isConsumedDishesApproved: isConsumedDishesApproved));
                    }
                case ClassNames.BirthdayMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new UpdateConsumedBirthdayMenuServiceCallDefinition(
                            patientMenu: patientMenu,
                            consumedDishes: consumedDishes,
                            isConsumedDishesApproved: isConsumedDishesApproved));
                    }
                // ExtraMenu and unknown classes return null.
                default:
                    {
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> GetPatientMenuWithAppliedFixedCalendarMenu(HiXObjectReference patientMenu, HiXObjectReference fixedCalendarMenu)
        {
            // A fixed calendar menu can be applied here only to Regular and Relation menus. Extra,
            // Custom and Birthday references return null.
            switch (patientMenu.ClassId)
            {
                case ClassNames.RegularMenu:
                    {
                        // Both references are passed positionally, patient menu first and fixed
                        // calendar menu second. Swapping them would still compile because the two
                        // have the same type.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new GetRegularMenuWithAppliedFixedCalendarMenuServiceCallDefinition(patientMenu, fixedCalendarMenu));
                    }
                case ClassNames.RelationMenu:
                    {
                        // The relation definition takes the two references in the same order as
                        // the regular one.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new GetRelationMenuWithAppliedFixedCalendarMenuServiceCallDefinition(patientMenu, fixedCalendarMenu));
                    }
                default:
                    {
                        // Any class other than RegularMenu or RelationMenu ends here.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<NewPatientMenu> AddPatientMenuWithAppliedFixedCalendarMenu(DateTime date, string menuSelectionTypeCode, HiXObjectReference mealMoment, HiXObjectReference fixedCalendarMenu, HiXObjectReference menuTargetGroup = null)
        {
            // mealMoment and fixedCalendarMenu are required here, and only menuTargetGroup is
            // optional. The code is still wrapped in the same way as in the other add builders.
            HiXObjectReference menuSelectionType = new HiXObjectReference(classId: ClassNames.MenuSelectionType, objectId: menuSelectionTypeCode);
            // Only Regular and Relation codes are handled. Extra, Custom and Birthday codes return
            // null.
            switch (menuSelectionTypeCode)
            {
                case MenuSelectionTypes.MenuSelectionTypeRegular:
                    {
                        // The arguments are positional in the order date, selection type
                        // reference, meal moment, fixed calendar menu and target group. Reordering
                        // the constructor's parameters would misbind them without a compile error,
                        // since three of them are plain references.
                        return Factory.CreateObjectServiceCaller<NewPatientMenu>(serviceCallDefinition: new AddRegularWithAppliedFixedCalendarMenu(date, menuSelectionType, mealMoment, fixedCalendarMenu, menuTargetGroup));
                    }
                case MenuSelectionTypes.MenuSelectionTypeRelation:
                    {
                        // The relation definition receives the same five values in the same
                        // positional order.
                        return Factory.CreateObjectServiceCaller<NewPatientMenu>(serviceCallDefinition: new AddRelationMenuWithAppliedFixedCalendarMenuServiceCallDefinition(date, menuSelectionType, mealMoment, fixedCalendarMenu, menuTargetGroup));
                    }
                default:
                    {
                        // Null covers every code outside Regular and Relation, including null.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> CopyMenuFromPreviousDayForExistingPatientMenu(HiXObjectReference patientMenu)
        {
            // Copying from the previous day into an existing menu supports Regular, Relation and
            // Extra menus. Custom and Birthday references return null.
            switch (patientMenu.ClassId)
            {
                case ClassNames.RegularMenu:
                    {
                        // CreateServiceCaller, rather than CreateObjectServiceCaller, is used
                        // because the result is a status envelope,
                        // ExchangeObjectWithStatus<PostObjectStatus>, not a menu. The same regular
                        // definition, built with a null reference, is reused as the probe in
                        // IsCopyMenuFromPreviousDayAvailable.
                        return Factory.CreateServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>>(serviceCallDefinition: new CopyRegularMenuFromPreviousDayForExistingRegularMenuServiceCallDefinition(patientMenu));
                    }
                case ClassNames.RelationMenu:
                    {
                        return Factory.CreateServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>>(serviceCallDefinition: new CopyRelationMenuFromPreviousDayForExistingRelationMenuServiceCallDefinition(patientMenu));
                    }
                case ClassNames.ExtraMenu:
                    {
                        // Extra menus are supported for copying even though the ordered, issued
                        // and consumed updates reject them.
                        return Factory.CreateServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>>(serviceCallDefinition: new CopyExtraMenuFromPreviousDayForExistingExtraMenuServiceCallDefinition(patientMenu));
                    }
                default:
                    {
                        // Null means the menu's class has no copy definition.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> CopyMenuFromPreviousDay(DateTime date, string menuSelectionTypeCode, HiXObjectReference mealMoment, HiXObjectReference fixedCalendarMenu, HiXObjectReference menuTargetGroup = null)
        {
            // A new menu created by copying the previous day is chosen by selection code, and the
            // code is wrapped in the same way as elsewhere.
            HiXObjectReference menuSelectionType = new HiXObjectReference(classId: ClassNames.MenuSelectionType, objectId: menuSelectionTypeCode);
            // Regular, Relation and Extra codes have branches. Custom and Birthday codes return
            // null.
            switch (menuSelectionTypeCode)
            {
                case MenuSelectionTypes.MenuSelectionTypeRegular:
                    {
                        // The definitions receive, positionally, the date, the wrapped selection
                        // type, the meal moment and the target group.
                        return Factory.CreateServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>>(serviceCallDefinition: new CopyRegularMenuFromPreviousDayServiceCallDefinition(date, menuSelectionType, mealMoment, menuTargetGroup));
                    }
                case MenuSelectionTypes.MenuSelectionTypeRelation:
                    {
                        return Factory.CreateServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>>(serviceCallDefinition: new CopyRelationMenuFromPreviousDayServiceCallDefinition(date, menuSelectionType, mealMoment, menuTargetGroup));
                    }
                case MenuSelectionTypes.MenuSelectionTypeExtra:
                    {
                        // The Extra branch builds its status caller in the same way as the other
                        // two.
                        return Factory.CreateServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>>(serviceCallDefinition: new CopyExtraMenuFromPreviousDayServiceCallDefinition(date, menuSelectionType, mealMoment, menuTargetGroup));
                    }
                default:
                    {
                        // Any code outside the three copy-capable kinds yields null.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> ValidatePreparationRoundForNewPatientMenu(DateTime date, string menuSelectionTypeCode, HiXObjectReference menuTargetGroup = null, HiXObjectReference mealMoment = null, HiXObjectReference menuTemplate = null, HiXObjectReference recurrencePattern = null, HiXObjectReference preparationRound = null)
        {
            // There is no switch here. Every code, including ones the switch-based builders
            // reject, is wrapped and sent to the single validation definition, so this method
            // never returns null by itself.
            HiXObjectReference menuSelectionType = new HiXObjectReference(classId: ClassNames.MenuSelectionType, objectId: menuSelectionTypeCode);
            // All six references are optional, and any left unset reach the definition as null.
            return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ValidatePreparationRoundForNewPatientMenuServiceCallDefinition(
                    date: date,
                    menuSelectionType: menuSelectionType,
                    menuTargetGroup: menuTargetGroup,
                    mealMoment: mealMoment,
                    menuTemplate: menuTemplate,
                    recurrencePattern: recurrencePattern,
                    preparationRound: preparationRound));
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> ValidatePreparationRound(HiXObjectReference patientMenu, HiXObjectReference preparationRound = null)
        {
            // patientMenu is not dereferenced here. Unlike the ClassId-based methods, a null
            // reference does not throw in this method and is passed on as it is.
            return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ValidatePreparationRoundServiceCallDefinition(
                patientMenu: patientMenu,
                preparationRound: preparationRound));
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> ProceedToIssuedDishesRegistrationForNewPatientMenu(DateTime date, string menuSelectionTypeCode, List<OrderedDish> orderedDishes, bool noMealOrdered, HiXObjectReference menuTargetGroup = null, HiXObjectReference mealMoment = null, HiXObjectReference menuTemplate = null, HiXObjectReference recurrencePattern = null, HiXObjectReference preparationRound = null)
        {
            // Moving a new menu into issued registration sends the ordered dishes and
            // noMealOrdered, but no isChecked flag. preparationRound is still forwarded.
            HiXObjectReference menuSelectionType = new HiXObjectReference(classId: ClassNames.MenuSelectionType, objectId: menuSelectionTypeCode);
            // Regular, Relation, Custom and Birthday are supported. An Extra code returns null.
            switch (menuSelectionTypeCode)
            {
                case MenuSelectionTypes.MenuSelectionTypeRegular:
                    {
                        // The date, the selection type and the optional references travel with the
                        // dishes, so the new menu and the phase change are described together in
                        // one definition.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToIssuedDishesRegistrationForNewRegularMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern,
                            preparationRound: preparationRound));
                    }
                case MenuSelectionTypes.MenuSelectionTypeRelation:
                    {
                        // The relation definition receives the same nine named values.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToIssuedDishesRegistrationForNewRelationMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern,
                            preparationRound: preparationRound));
                    }
                case MenuSelectionTypes.MenuSelectionTypeCustom:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToIssuedDishesRegistrationForNewCustomMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern,
                            preparationRound: preparationRound));
                    }
                case MenuSelectionTypes.MenuSelectionTypeBirthday:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToIssuedDishesRegistrationForNewBirthdayMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern,
                            preparationRound: preparationRound));
                    }
                default:
                    {
                        // Null marks an unsupported selection code for this phase change.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> ProceedToIssuedDishesRegistration(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, HiXObjectReference preparationRound)
        {
            // preparationRound has no default here, unlike the other preparation round parameters
            // in this class, so every caller has to pass it explicitly, although null is still
            // allowed.
            switch (patientMenu.ClassId)
            {
                case ClassNames.RegularMenu:
                    {
                        // The existing menu reference replaces the date and selection type that
                        // the for-new variant sends.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToIssuedDishesRegistrationRegularServiceCallDefinition(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            preparationRound: preparationRound));
                    }
                case ClassNames.RelationMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToIssuedDishesRegistrationRelationServiceCallDefinition(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            preparationRound: preparationRound));
                    }
                case ClassNames.CustomMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToIssuedDishesRegistrationCustomServiceCallDefinition(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            preparationRound: preparationRound));
                    }
                case ClassNames.BirthdayMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToIssuedDishesRegistrationBirthdayServiceCallDefinition(
                            patientMenu: patientMenu,
                            orderedDishes: orderedDishes,
                            noMealOrdered: noMealOrdered,
                            preparationRound: preparationRound));
                    }
                default:
                    {
                        // An extra menu reference, or any other class, gets no phase change
                        // caller.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> ProceedToConsumedDishesRegistrationForNewPatientMenu(DateTime date, string menuSelectionTypeCode, List<IssuedDish> issuedDishes, HiXObjectReference menuTargetGroup = null, HiXObjectReference mealMoment = null, HiXObjectReference menuTemplate = null, HiXObjectReference recurrencePattern = null)
        {
            // Moving a new menu into consumed registration sends only the issued dishes, with no
            // approval flag and no preparation round.
            HiXObjectReference menuSelectionType = new HiXObjectReference(classId: ClassNames.MenuSelectionType, objectId: menuSelectionTypeCode);
            // The same four kinds as the other phase methods are supported.
            switch (menuSelectionTypeCode)
            {
                case MenuSelectionTypes.MenuSelectionTypeRegular:
                    {
                        // The definition receives the issued dishes with the date, the selection
                        // type and the four optional references.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToConsumedDishesRegistrationForNewRegularMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            issuedDishes: issuedDishes,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                case MenuSelectionTypes.MenuSelectionTypeRelation:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToConsumedDishesRegistrationForNewRelationMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            issuedDishes: issuedDishes,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                case MenuSelectionTypes.MenuSelectionTypeCustom:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToConsumedDishesRegistrationForNewCustomMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            issuedDishes: issuedDishes,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                case MenuSelectionTypes.MenuSelectionTypeBirthday:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToConsumedDishesRegistrationForNewBirthdayMenuServiceCallDefinition(
                            date: date,
                            menuSelectionType: menuSelectionType,
                            issuedDishes: issuedDishes,
                            menuTargetGroup: menuTargetGroup,
                            mealMoment: mealMoment,
                            menuTemplate: menuTemplate,
                            recurrencePattern: recurrencePattern));
                    }
                default:
                    {
                        // Unsupported codes return null.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> ProceedToConsumedDishesRegistration(HiXObjectReference patientMenu, List<IssuedDish> issuedDishes)
        {
            // A null reference throws on the ClassId access. Otherwise four classes are supported.
            switch (patientMenu.ClassId)
            {
                case ClassNames.RegularMenu:
                    {
                        // Only the reference and the issued dishes are sent for an existing menu.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToConsumedDishesRegistrationRegularServiceCallDefinition(
                            patientMenu: patientMenu,
                            issuedDishes: issuedDishes));
                    }
                case ClassNames.RelationMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToConsumedDishesRegistrationRelationServiceCallDefinition(
                            patientMenu: patientMenu,
                            issuedDishes: issuedDishes));
                    }
                case ClassNames.CustomMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToConsumedDishesRegistrationCustomServiceCallDefinition(
                            patientMenu: patientMenu,
                            issuedDishes: issuedDishes));
                    }
                case ClassNames.BirthdayMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ProceedToConsumedDishesRegistrationBirthdayServiceCallDefinition(
                            patientMenu: patientMenu,
                            issuedDishes: issuedDishes));
                    }
                default:
                    {
                        // ExtraMenu and unknown classes yield null.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> ReturnToOrderedDishesRegistration(HiXObjectReference patientMenu)
        {
            // Returning an existing menu to ordered registration needs nothing beyond its
            // reference. Regular, Relation, Custom and Birthday have branches.
            switch (patientMenu.ClassId)
            {
                case ClassNames.RegularMenu:
                    {
                        // The single-argument definition carries the whole reference, so its
                        // object id identifies which menu to revert.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ReturnToOrderedDishesRegistrationRegularServiceCallDefinition(patientMenu));
                    }
                case ClassNames.RelationMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ReturnToOrderedDishesRegistrationRelationServiceCallDefinition(patientMenu));
                    }
                case ClassNames.CustomMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ReturnToOrderedDishesRegistrationCustomServiceCallDefinition(patientMenu));
                    }
                case ClassNames.BirthdayMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ReturnToOrderedDishesRegistrationBirthdayServiceCallDefinition(patientMenu));
                    }
                default:
                    {
                        // Null is returned for classes without a return-to-ordered definition.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public Core.Data.IServiceCaller<PatientMenu> ReturnToIssuedDishesRegistration(HiXObjectReference patientMenu)
        {
            // Returning to issued registration follows the same shape and the same four classes as
            // the return to ordered registration.
            switch (patientMenu.ClassId)
            {
                case ClassNames.RegularMenu:
                    {
                        // As above, only the menu reference is sent.
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ReturnToIssuedDishesRegistrationRegularServiceCallDefinition(patientMenu));
                    }
                case ClassNames.RelationMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ReturnToIssuedDishesRegistrationRelationServiceCallDefinition(patientMenu));
                    }
                case ClassNames.CustomMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ReturnToIssuedDishesRegistrationCustomServiceCallDefinition(patientMenu));
                    }
                case ClassNames.BirthdayMenu:
                    {
                        return Factory.CreateObjectServiceCaller<PatientMenu>(serviceCallDefinition: new ReturnToIssuedDishesRegistrationBirthdayServiceCallDefinition(patientMenu));
                    }
                default:
                    {
                        // ExtraMenu and unknown classes get null here as well.
                        return null;
                    }
            }
        }

        /// <inheritdoc/>
        public async Task<bool> IsAvailableFixedMenusAvailable()
        {
            // The answer depends on whether the platform has the single named data template. The
            // explicit bool cast means the awaited value is not typed as bool, and a value that
            // cannot convert throws rather than producing false.
            return (bool)await VersionChecker.DataTemplatesExistsAsync(new string[]
            {
                                "RegularMenuForEditDataTemplateV3"
            });
        }

        /// <inheritdoc/>
        public async Task<bool> IsCopyMenuFromPreviousDayAvailable()
        {
            // A definition is built with a null menu reference only to ask whether the copy
            // service exists. IsAvailableAsync is the only member called on the resulting caller.
            var menu = Factory.CreateServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>>(serviceCallDefinition: new CopyRegularMenuFromPreviousDayForExistingRegularMenuServiceCallDefinition(null));
            // The availability answer is returned directly, with no cast, unlike the
            // template-based checks.
            return await menu.IsAvailableAsync();
        }

        /// <inheritdoc/>
        public async Task<bool> IsPreparationRoundAvailable()
        {
            // Preparation rounds are gated on the V4 edit template, while fixed menus are gated on
            // V3. Each check asks for exactly one template name.
            return (bool)await VersionChecker.DataTemplatesExistsAsync(new string[]
            {
                "RegularMenuForEditDataTemplateV4"
            });
        }

        /// <inheritdoc/>
        public async Task<bool> IsMenuPhasesAvailable()
        {
            // Only the Regular proceed-to-issued definition type is probed here. No definition for
            // another kind, and none of the return-to definitions, is checked.
            return await VersionChecker.IsAvailableAsync<ProceedToIssuedDishesRegistrationRegularServiceCallDefinition>();
        }

        /// <summary>
        /// This method is internal and not marked inheritdoc, so code outside the assembly cannot
        /// reach it through IPatientMenuRepository. Inside the assembly it can be called on the
        /// concrete type that Instance returns.
        /// </summary>
        internal async Task<bool> PatientMenuHolderForOverviewV2DataTemplateExists()
        {
            // It uses the same template-existence pattern as the other checks, with the V2
            // overview holder template as the single name, and the same throwing bool cast.
            return (bool)await VersionChecker.DataTemplatesExistsAsync(new string[]
            {
                "PatientMenuHolderForOverviewDataTemplateV2"
            });
        }
    }
}
