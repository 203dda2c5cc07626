/*
 * Holds the text identifiers that the nutrition contracts share: class ids, field names, view
 * names, data template names, command names and menu selection type codes, grouped into one nested
 * static class per entity. Nine dictionaries and one list at the top join these constants, mapping
 * a menu class id or a menu selection type code to the view, data template or command text for
 * that menu kind. Everything is a const or is filled once by a static initializer, so callers need
 * no call order. The maps exist before the first read of any static field here.
 */
namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
    using System.Collections.Generic;

    /// <summary>
    /// Every const here is compile-time text, so an assembly that uses one gets the value copied
    /// into its own build and must be rebuilt to see a change. A value written with nameof equals
    /// its identifier, so renaming that constant also changes the string it stands for. A value
    /// written as a literal keeps its text when the constant is renamed.
    /// </summary>
    public static class NutritionContractConstants
    {
        /// <summary>
        /// Maps each of the six menu class ids to that menu kind's main view name; for example
        /// "NUT_REGULARMENU" gives "RegularMenu". Keys use the default ordinal, case-sensitive
        /// string comparer, so "nut_regularmenu" finds nothing. The collection initializer calls
        /// Add for each entry, so two equal keys would throw while the type initializes, and every
        /// later read of these static fields would throw TypeInitializationException. readonly
        /// fixes only the reference: entries can still be changed at run time, and every caller
        /// sees the change.
        /// </summary>
        public static readonly Dictionary<string, string> ClassIdViewPairs = new Dictionary<string, string>
        {
            { RegularMenu.ClassId, RegularMenu.Views.RegularMenu },
            { PatientMenu.ClassId, PatientMenu.Views.PatientMenu },
            { ExtraMenu.ClassId, ExtraMenu.Views.ExtraMenu },
            { RelationMenu.ClassId, RelationMenu.Views.RelationMenu },
            { BirthdayMenu.ClassId, BirthdayMenu.Views.BirthdayMenu },
            { CustomMenu.ClassId, CustomMenu.Views.CustomMenu },
        };

        /// <summary>
        /// Uses the same six class ids as the view map, each paired with the first template name of
        /// that kind, which has no numbered suffix. PatientMenu gives "PatientMenuDataTemplate".
        /// BirthdayMenu gives the literal "BirthDayMenuDataTemplate", whose capital D differs from
        /// the constant's own name. None of the V2 or later template names appears in any map, so
        /// code that needs one must name its constant directly.
        /// </summary>
        public static readonly Dictionary<string, string> ClassIdDataTemplatePairs = new Dictionary<string, string>
        {
            { RegularMenu.ClassId, RegularMenu.DataTemplates.RegularMenuDataTemplate },
            { PatientMenu.ClassId, PatientMenu.DataTemplates.PatientMenuDataTemplate },
            { ExtraMenu.ClassId, ExtraMenu.DataTemplates.ExtraMenuDataTemplate },
            { RelationMenu.ClassId, RelationMenu.DataTemplates.RelationMenuDataTemplate },
            { BirthdayMenu.ClassId, BirthdayMenu.DataTemplates.BirthdayMenuDataTemplate },
            { CustomMenu.ClassId, CustomMenu.DataTemplates.CustomMenuDataTemplate },
        };

        /// <summary>
        /// Keys here are menu selection type codes, not class ids, and the five codes "1" to "5"
        /// are present. Code "1" maps to the RegularMenu template, not to PatientMenu's, so a
        /// lookup for "1" returns "RegularMenuDataTemplate". Bulk code "0" and PatientMenuHolder's
        /// code "6" have no entry: the indexer throws KeyNotFoundException for them, while
        /// TryGetValue returns false.
        /// </summary>
        public static readonly Dictionary<string, string> MenuSelectionTypeCodeDataTemplatePairs = new Dictionary<string, string>
        {
            { MenuSelectionType.Codes.MenuSelectionTypePatient, RegularMenu.DataTemplates.RegularMenuDataTemplate },
            { MenuSelectionType.Codes.MenuSelectionTypeExtraDish, ExtraMenu.DataTemplates.ExtraMenuDataTemplate },
            { MenuSelectionType.Codes.MenuSelectionTypePatientRelation, RelationMenu.DataTemplates.RelationMenuDataTemplate },
            { MenuSelectionType.Codes.MenuSelectionTypeBirthDay, BirthdayMenu.DataTemplates.BirthdayMenuDataTemplate },
            { MenuSelectionType.Codes.MenuSelectionTypeCustom, CustomMenu.DataTemplates.CustomMenuDataTemplate }
        };

        /// <summary>
        /// Has the same five codes as the template map above but returns view names. For example,
        /// "2" gives "RelationMenu" and "3" gives "ExtraMenu". A code added to only one of the
        /// three code maps would resolve there and fail to resolve in the other two.
        /// </summary>
        public static readonly Dictionary<string, string> MenuSelectionTypeCodeViewPairs = new Dictionary<string, string>
        {
            { MenuSelectionType.Codes.MenuSelectionTypePatient, RegularMenu.Views.RegularMenu },
            { MenuSelectionType.Codes.MenuSelectionTypeExtraDish, ExtraMenu.Views.ExtraMenu },
            { MenuSelectionType.Codes.MenuSelectionTypePatientRelation, RelationMenu.Views.RelationMenu },
            { MenuSelectionType.Codes.MenuSelectionTypeBirthDay, BirthdayMenu.Views.BirthdayMenu },
            { MenuSelectionType.Codes.MenuSelectionTypeCustom, CustomMenu.Views.CustomMenu },
        };
        /// <summary>
        /// Has the same keys again and returns each kind's Info view; for example "4" gives
        /// "BirthdayMenuInfo". The three code maps are built independently, so their key sets agree
        /// only because each one lists the same five codes.
        /// </summary>
        public static readonly Dictionary<string, string> MenuSelectionTypeCodeInfoViewPairs = new Dictionary<string, string>
        {
            { MenuSelectionType.Codes.MenuSelectionTypePatient, RegularMenu.Views.RegularMenuInfo },
            { MenuSelectionType.Codes.MenuSelectionTypeExtraDish, ExtraMenu.Views.ExtraMenuInfo },
            { MenuSelectionType.Codes.MenuSelectionTypePatientRelation, RelationMenu.Views.RelationMenuInfo },
            { MenuSelectionType.Codes.MenuSelectionTypeBirthDay, BirthdayMenu.Views.BirthdayMenuInfo },
            { MenuSelectionType.Codes.MenuSelectionTypeCustom, CustomMenu.Views.CustomMenuInfo },
        };

        /// <summary>
        /// Has six entries, one per class id, and is the only kind of command map that includes
        /// PatientMenu together with CopyMenu's absence elsewhere. Every value follows the
        /// lowercase form commands.&lt;kind&gt;.editordereddishes; for example "NUT_EXTRAMENU"
        /// gives "commands.extramenu.editordereddishes".
        /// </summary>
        public static readonly Dictionary<string, string> ClassIdEditOrderedDishesCommandPairs = new Dictionary<string, string>
        {
            { RegularMenu.ClassId, RegularMenu.Commands.EditOrderedDishesCommand },
            { PatientMenu.ClassId, PatientMenu.Commands.EditOrderedDishesCommand },
            { ExtraMenu.ClassId, ExtraMenu.Commands.EditOrderedDishesCommand },
            { RelationMenu.ClassId, RelationMenu.Commands.EditOrderedDishesCommand },
            { BirthdayMenu.ClassId, BirthdayMenu.Commands.EditOrderedDishesCommand },
            { CustomMenu.ClassId, CustomMenu.Commands.EditOrderedDishesCommand },
        };

        /// <summary>
        /// The constants have names specific to each kind, such as DeleteRegularMenuCommand and
        /// DeletePatientMenuCommand. Their values still share the lowercase form
        /// commands.&lt;kind&gt;.delete, so "NUT_CUSTOMMENU" gives "commands.custommenu.delete".
        /// </summary>
        public static readonly Dictionary<string, string> ClassIdDeleteCommandPairs = new Dictionary<string, string>
        {
            { RegularMenu.ClassId, RegularMenu.Commands.DeleteRegularMenuCommand },
            { PatientMenu.ClassId, PatientMenu.Commands.DeletePatientMenuCommand },
            { ExtraMenu.ClassId, ExtraMenu.Commands.DeleteExtraMenuCommand },
            { RelationMenu.ClassId, RelationMenu.Commands.DeleteRelationMenuCommand },
            { BirthdayMenu.ClassId, BirthdayMenu.Commands.DeleteBirthdayMenuCommand },
            { CustomMenu.ClassId, CustomMenu.Commands.DeleteCustomMenuCommand }
        };

        /// <summary>
        /// Has six entries, one per class id. For example, "NUT_RELATIONMENU" gives
        /// "commands.relationmenu.nomealorderedoptionavailable".
        /// </summary>
        public static readonly Dictionary<string, string> ClassIdNoMealOrderedOptionCommandPairs = new Dictionary<string, string>
        {
            { RegularMenu.ClassId, RegularMenu.Commands.NoMealOrderedOptionAvailableCommand },
            { PatientMenu.ClassId, PatientMenu.Commands.NoMealOrderedOptionAvailableCommand },
            { ExtraMenu.ClassId, ExtraMenu.Commands.NoMealOrderedOptionAvailableCommand },
            { RelationMenu.ClassId, RelationMenu.Commands.NoMealOrderedOptionAvailableCommand },
            { BirthdayMenu.ClassId, BirthdayMenu.Commands.NoMealOrderedOptionAvailableCommand },
            { CustomMenu.ClassId, CustomMenu.Commands.NoMealOrderedOptionAvailableCommand },
        };

        /// <summary>
        /// Has only five class ids. PatientMenu has no CopyMenuFromPreviousDayCommand constant, so
        /// "NUT_PATMENU" finds nothing here, although it resolves in the other three command maps.
        /// These values differ in case and shape from the other commands, for example
        /// "Commands.RegularMenu.CopyMenuFromPreviousDayCommand", so they cannot be built by
        /// lowercasing a kind name the way the others can.
        /// </summary>
        public static readonly Dictionary<string, string> ClassIdCopyMenuFromPreviousDayCommandPairs = new Dictionary<string, string>
        {
            { RegularMenu.ClassId, RegularMenu.Commands.CopyMenuFromPreviousDayCommand },
            { ExtraMenu.ClassId, ExtraMenu.Commands.CopyMenuFromPreviousDayCommand },
            { RelationMenu.ClassId, RelationMenu.Commands.CopyMenuFromPreviousDayCommand },
            { BirthdayMenu.ClassId, BirthdayMenu.Commands.CopyMenuFromPreviousDayCommand },
            { CustomMenu.ClassId, CustomMenu.Commands.CopyMenuFromPreviousDayCommand },
        };

        /// <summary>
        /// Holds three menu selection type codes: "4", "5" and "3" (birthday, custom, extra dish).
        /// Each of them also keys all three code maps above. List.Contains uses default string
        /// equality and does not depend on order, so "3" is found but "03" and " 3" are not. Codes
        /// "1" and "2" are outside this list.
        /// </summary>
        public static readonly List<string> TemplateBasedMenuSelectionTypeCodes = new List<string>
        {
            MenuSelectionType.Codes.MenuSelectionTypeBirthDay,
            MenuSelectionType.Codes.MenuSelectionTypeCustom,
            MenuSelectionType.Codes.MenuSelectionTypeExtraDish
        };

        /// <summary>
        /// Groups two class ids for per-assortment-group maximums, one for menu templates and one
        /// for calendar menus, together with the field names both use. Its two Views classes are
        /// not declared static, unlike the others in this file, but their const members are reached
        /// through the type name just the same.
        /// </summary>
        public static class AssormentGroupsMaximums
        {
            public static class MenuTemplateAssormentGroupsMaximums
            {
                public const string ClassId = "NUT_MENTEMASSMAX";

                public class Views
                {
                    /// <summary>
                    /// Inside Views, nameof resolves to this const itself and yields
                    /// "MenuTemplateAssormentGroupsMaximums". The member may share the outer
                    /// class's name because C# forbids only a member named like its immediately
                    /// enclosing type, which here is Views.
                    /// </summary>
                    public const string MenuTemplateAssormentGroupsMaximums = nameof(MenuTemplateAssormentGroupsMaximums);
                }
            }

            public static class CalendarMenuAssormentGroupsMaximums
            {
                public const string ClassId = "NUT_CALASSORTMAX";

                public class Views
                {
                    /// <summary>
                    /// Works the same way as the template maximums view: the value is
                    /// "CalendarMenuAssormentGroupsMaximums".
                    /// </summary>
                    public const string CalendarMenuAssormentGroupsMaximums = nameof(CalendarMenuAssormentGroupsMaximums);
                }
            }

            /// <summary>
            /// Sits beside the two maximums classes rather than inside either one, so both share
            /// these names. AssortmentGroupCode here is "AssortmentGroupCode", which is not the
            /// same text as PatientMenuDishInput's "AssortmentGroup.Code".
            /// </summary>
            public static class Fields
            {
                public const string AssortmentGroup = nameof(AssortmentGroup);
                public const string AssortmentGroupCode = nameof(AssortmentGroupCode);
                public const string Maximum = nameof(Maximum);
            }
        }

        public static class Allergy
        {
            /// <summary>
            /// Like Patient, Location and Eenheid, this class id has no NUT_ prefix. It is matched
            /// as written.
            /// </summary>
            public const string ClassId = "ALLERGIE_ALLERGIE";

            public static class Fields
            {
                public const string Name = nameof(Name);
            }

            public static class Views
            {
                public const string PatientAllergy = nameof(PatientAllergy);
            }
        }

        /// <summary>
        /// Holds only a class id and three field names; it has no views or templates of its own.
        /// </summary>
        public static class AssortmentGroup
        {
            public const string ClassId = "NUT_ASSORTMENTGROUP";

            public static class Fields
            {
                public const string Code = nameof(Code);
                public const string Description = nameof(Description);
                public const string Index = nameof(Index);
            }
        }

        /// <summary>
        /// One of the six menu kinds wired into the maps at the top. Its ClassId, Commands,
        /// DataTemplates and Views are the values those maps return for the birthday kind or code
        /// "4".
        /// </summary>
        public static class BirthdayMenu
        {
            public const string ClassId = "NUT_BIRTHDAYMENU";

            public static class Commands
            {
                public const string EditOrderedDishesCommand = "commands.birthdaymenu.editordereddishes";
                public const string DeleteBirthdayMenuCommand = "commands.birthdaymenu.delete";
                public const string NoMealOrderedOptionAvailableCommand = "commands.birthdaymenu.nomealorderedoptionavailable";
                /// <summary>
                /// Uses the capitalised form shared by every CopyMenuFromPreviousDayCommand value,
                /// unlike the three lowercase commands above it.
                /// </summary>
                public const string CopyMenuFromPreviousDayCommand = "Commands.BirthdayMenu.CopyMenuFromPreviousDayCommand";
            }

            public static class DataTemplates
            {
                /// <summary>
                /// This literal spells "BirthDay" with a capital D, so it does not equal its
                /// identifier. Writing nameof here instead would change the value to
                /// "BirthdayMenuDataTemplate".
                /// </summary>
                public const string BirthdayMenuDataTemplate = "BirthDayMenuDataTemplate";
                public const string BirthdayMenuDataTemplateV2 = "BirthDayMenuDataTemplateV2";
                /// <summary>
                /// From here down the values use nameof, so each one equals its identifier, for
                /// example "BirthdayMenuForEditDataTemplateV3". V2 to V5 are separate strings, and
                /// none of them is referenced by the maps above.
                /// </summary>
                public const string BirthdayMenuForEditDataTemplate = nameof(BirthdayMenuForEditDataTemplate);
                public const string BirthdayMenuForEditDataTemplateV2 = nameof(BirthdayMenuForEditDataTemplateV2);
                public const string BirthdayMenuForEditDataTemplateV3 = nameof(BirthdayMenuForEditDataTemplateV3);
                public const string BirthdayMenuForEditDataTemplateV4 = nameof(BirthdayMenuForEditDataTemplateV4);
                public const string BirthdayMenuForEditDataTemplateV5 = nameof(BirthdayMenuForEditDataTemplateV5);
            }

            public static class Views
            {
                public const string BirthdayMenu = nameof(BirthdayMenu);
                public const string BirthdayMenuInfo = nameof(BirthdayMenuInfo);
                /// <summary>
                /// This ForEdit view appears in no map; the view maps return only BirthdayMenu and
                /// BirthdayMenuInfo.
                /// </summary>
                public const string BirthdayMenuForEdit = nameof(BirthdayMenuForEdit);
            }
        }

        /// <summary>
        /// Holds a class id and three field names only, with no commands, views or templates.
        /// </summary>
        public static class CalendarMenu
        {
            public const string ClassId = "NUT_CALENDARMENU";

            public static class Fields
            {
                /// <summary>
                /// Has the same text as MenuTemplate.Fields and PatientMenu.Fields
                /// AssortmentGroupsMaximums. RegularMenu.Fields writes
                /// "CalendarMenu.AssortmentGroupsMaximums" as one separate literal, which does not
                /// follow this constant if it changes.
                /// </summary>
                public const string AssortmentGroupsMaximums = nameof(AssortmentGroupsMaximums);
                public const string ActiveFixedMenus = nameof(ActiveFixedMenus);
                public const string MenuTemplate = nameof(MenuTemplate);
            }
        }

        /// <summary>
        /// Menu kind reached by class id "NUT_CUSTOMMENU" and by code "5". Code "5" is also in the
        /// template-based list.
        /// </summary>
        public static class CustomMenu
        {
            public const string ClassId = "NUT_CUSTOMMENU";

            public static class Commands
            {
                public const string EditOrderedDishesCommand = "commands.custommenu.editordereddishes";
                public const string DeleteCustomMenuCommand = "commands.custommenu.delete";
                public const string NoMealOrderedOptionAvailableCommand = "commands.custommenu.nomealorderedoptionavailable";
                public const string CopyMenuFromPreviousDayCommand = "Commands.CustomMenu.CopyMenuFromPreviousDayCommand";
            }

            public static class DataTemplates
            {
                /// <summary>
                /// Unlike the birthday template, this literal matches its identifier exactly, so
                /// nameof would give the same text.
                /// </summary>
                public const string CustomMenuDataTemplate = "CustomMenuDataTemplate";
                public const string CustomMenuDataTemplateV2 = "CustomMenuDataTemplateV2";
                public const string CustomMenuForEditDataTemplate = nameof(CustomMenuForEditDataTemplate);
                public const string CustomMenuForEditDataTemplateV2 = nameof(CustomMenuForEditDataTemplateV2);
                public const string CustomMenuForEditDataTemplateV3 = nameof(CustomMenuForEditDataTemplateV3);
                public const string CustomMenuForEditDataTemplateV4 = nameof(CustomMenuForEditDataTemplateV4);
                public const string CustomMenuForEditDataTemplateV5 = nameof(CustomMenuForEditDataTemplateV5);
            }

            public static class Views
            {
                public const string CustomMenu = nameof(CustomMenu);
                public const string CustomMenuInfo = nameof(CustomMenuInfo);
                public const string CustomMenuForEdit = nameof(CustomMenuForEdit);
            }
        }

        /// <summary>
        /// Dish fields mix nameof names with literals that contain a dot.
        /// </summary>
        public static class Dish
        {
            public const string ClassId = "NUT_DISH";

            public static class Fields
            {
                public const string Description = nameof(Description);
                /// <summary>
                /// Written as a literal with a dot rather than with nameof, so the value is
                /// independent of the constant's name. Renaming UsageUnitSingularDescription leaves
                /// "UsageUnit.Omschrijving" unchanged.
                /// </summary>
                public const string UsageUnitSingularDescription = "UsageUnit.Omschrijving";
                public const string UsageUnitMultipleDescription = "UsageUnit.OmschrijvingMeervoud";
                public const string AllergenLinks = nameof(AllergenLinks);
                public const string MaximumInput = nameof(MaximumInput);
                public const string FreeInput = nameof(FreeInput);
                public const string DistributionUnit = nameof(DistributionUnit);
                /// <summary>
                /// DistributionUnitAbbreviation uses nameof, while QuantityUnitAbbreviation on the
                /// next line is the literal "QuantityUnit.Afkorting", so the two follow different
                /// rules when renamed.
                /// </summary>
                public const string DistributionUnitAbbreviation = nameof(DistributionUnitAbbreviation);
                public const string QuantityUnitAbbreviation = "QuantityUnit.Afkorting";
                public const string SmallPortion = nameof(SmallPortion);
                public const string NormalPortion = nameof(NormalPortion);
                public const string LargePortion = nameof(LargePortion);
                /// <summary>
                /// Inside Dish.Fields, nameof resolves to this const rather than to the
                /// LimitedNutrientQuantities class below. The value is "LimitedNutrientQuantities"
                /// either way.
                /// </summary>
                public const string LimitedNutrientQuantities = nameof(LimitedNutrientQuantities);
                public const string IngredientsMemo = nameof(IngredientsMemo);
            }

            public static class Views
            {
                public const string Dish = nameof(Dish);
                public const string DishForSelection = nameof(DishForSelection);
            }
        }

        /// <summary>
        /// Holds only a class id. Nothing else in this file refers to it.
        /// </summary>
        public static class Eenheid
        {
            public const string ClassId = "EENH_EENHEDEN";
        }

        /// <summary>
        /// Menu kind reached by "NUT_EXTRAMENU" and by code "3", which is also template-based.
        /// </summary>
        public static class ExtraMenu
        {
            public const string ClassId = "NUT_EXTRAMENU";

            public static class Commands
            {
                public const string EditOrderedDishesCommand = "commands.extramenu.editordereddishes";
                public const string DeleteExtraMenuCommand = "commands.extramenu.delete";
                public const string NoMealOrderedOptionAvailableCommand = "commands.extramenu.nomealorderedoptionavailable";
                public const string CopyMenuFromPreviousDayCommand = "Commands.ExtraMenu.CopyMenuFromPreviousDayCommand";
            }

            public static class DataTemplates
            {
                public const string ExtraMenuDataTemplate = "ExtraMenuDataTemplate";
                public const string ExtraMenuDataTemplateV2 = "ExtraMenuDataTemplateV2";
                public const string ExtraMenuForEditDataTemplate = nameof(ExtraMenuForEditDataTemplate);
                public const string ExtraMenuForEditDataTemplateV2 = nameof(ExtraMenuForEditDataTemplateV2);
                public const string ExtraMenuForEditDataTemplateV3 = nameof(ExtraMenuForEditDataTemplateV3);
                public const string ExtraMenuForEditDataTemplateV4 = nameof(ExtraMenuForEditDataTemplateV4);
                public const string ExtraMenuForEditDataTemplateV5 = nameof(ExtraMenuForEditDataTemplateV5);
                /// <summary>
                /// Stands outside the numbered ForEdit series, and no map refers to it. RegularMenu
                /// and RelationMenu each have a counterpart ending in SameAsYesterday.
                /// </summary>
                public const string ExtraMenuForSameAsYesterday = nameof(ExtraMenuForSameAsYesterday);
            }

            public static class Views
            {
                public const string ExtraMenu = nameof(ExtraMenu);
                public const string ExtraMenuInfo = nameof(ExtraMenuInfo);
                public const string ExtraMenuForEdit = nameof(ExtraMenuForEdit);
            }
        }

        public static class FixedMenuDish
        {
            /// <summary>
            /// This class id is the literal "NUT_FIXEDMENUDISH". The related fixed menu class uses
            /// "NUT_FIXEDMENU", without the class name's "Patient".
            /// </summary>
            public const string ClassId = "NUT_FIXEDMENUDISH";

            public static class Fields
            {
                public const string Dish = nameof(Dish);
            }
        }

        public static class FixedPatientMenu
        {
            public const string ClassId = "NUT_FIXEDMENU";

            public static class Fields
            {
                public const string Code = nameof(Code);
                public const string Description = nameof(Description);
                public const string FixedDishes = nameof(FixedDishes);
                /// <summary>
                /// NutritionFixedPatientMenu.Fields.DefaultMenu is defined as this constant, so
                /// both hold "DefaultMenu".
                /// </summary>
                public const string DefaultMenu = nameof(DefaultMenu);
            }
        }

        public static class LimitedNutrientQuantities
        {
            /// <summary>
            /// The class id text does not repeat the class name. Callers should take it from this
            /// constant, not rebuild it from the name.
            /// </summary>
            public const string ClassId = "NUT_NUTRIENTQUANTITY";

            public static class Fields
            {
                public const string Quantity = nameof(Quantity);
                /// <summary>
                /// This literal contains dots and is unrelated to the constant's identifier. The
                /// line after it has three dotted segments.
                /// </summary>
                public const string NutrientDescription = "Nutrient.Description";
                public const string NutrientUnitAbbreviation = "Nutrient.Unit.Afkorting";
            }
        }

        public static class Location
        {
            /// <summary>
            /// A class id with no NUT_ prefix. Patient.Fields.Location is the field name
            /// "Location", which is a different string.
            /// </summary>
            public const string ClassId = "CSZISLIB_LOCATION";
        }

        public static class Meal
        {
            public const string ClassId = "NUT_MEAL";

            public static class DataTemplates
            {
                /// <summary>
                /// The literal equals its identifier, so nameof would yield the same
                /// "ZP_MealMomentOnDateDataTemplate"-style text; here the value is
                /// "ZP_MealMomentDataTemplate".
                /// </summary>
                public const string ZP_MealMomentDataTemplate = "ZP_MealMomentDataTemplate";
            }

            public static class Fields
            {
                public const string DeliveryTime = nameof(DeliveryTime);
                public const string Duration = nameof(Duration);
                public const string Description = nameof(Description);
            }

            public static class Views
            {
                /// <summary>
                /// Allowed because the enclosing type is Views, not Meal; the value is "Meal".
                /// </summary>
                public const string Meal = nameof(Meal);
            }
        }

        public static class MealMomentOnDate
        {
            public const string ClassId = "NUT_MEALONDATE";

            public static class DataTemplates
            {
                /// <summary>
                /// Both template names are literals that match their identifiers.
                /// </summary>
                public const string MealMomentOnDateForFilterDataTemplate = "MealMomentOnDateForFilterDataTemplate";
                public const string ZP_MealMomentOnDateDataTemplate = "ZP_MealMomentOnDateDataTemplate";
            }

            public static class Fields
            {
                /// <summary>
                /// MealMoment also appears as a field name in MenuTargetMealMoment, PatientMenu and
                /// PatientMenuHolder, each as a separate constant with the same text.
                /// </summary>
                public const string MealMoment = nameof(MealMoment);
                public const string Date = nameof(Date);
                public const string Time = nameof(Time);
            }

            public static class Views
            {
                public const string MealMomentOnDateForFilter = nameof(MealMomentOnDateForFilter);
            }
        }

        public static class MenuDefinition
        {
            public const string ClassId = "NUT_MENUDEFINITION";

            public static class Fields
            {
                public const string MealMoments = nameof(MealMoments);
                /// <summary>
                /// Has the same text as MenuTargetGroup.Fields.FirstMealMoment. They are separate
                /// constants.
                /// </summary>
                public const string FirstMealMoment = nameof(FirstMealMoment);
            }
        }

        public static class MenuSelectionType
        {
            public const string ClassId = "NUT_MENUSELTYPE";

            /// <summary>
            /// Codes are digits held as strings and compared as text: "1" matches, but "01" does
            /// not. Bulk "0" is the only code here that is used by no map and is not in the
            /// template-based list.
            /// </summary>
            public static class Codes
            {
                public const string MenuSelectionTypeBulk = "0";

                /// <summary>
                /// The code maps send the patient code to RegularMenu's template and views, not to
                /// PatientMenu's.
                /// </summary>
                public const string MenuSelectionTypePatient = "1";

                public const string MenuSelectionTypePatientRelation = "2";

                public const string MenuSelectionTypeExtraDish = "3";

                public const string MenuSelectionTypeBirthDay = "4";

                public const string MenuSelectionTypeCustom = "5";
            }

            public static class Fields
            {
                /// <summary>
                /// nameof keeps the identifier as written, so the value is "Omschrijving".
                /// </summary>
                public const string Omschrijving = nameof(Omschrijving);
            }
        }

        public static class MenuTargetGroup
        {
            public const string ClassId = "NUT_MENUTARGETGROUP";

            public static class Fields
            {
                public const string Locations = nameof(Locations);
                public const string FirstMealMoment = nameof(FirstMealMoment);
                /// <summary>
                /// RegularMenu.Fields.MealMomentLinks holds this name prefixed with
                /// "MenuTargetGroup.". The two are separate literals and do not change together.
                /// </summary>
                public const string MealMomentLinks = nameof(MealMomentLinks);
            }

            public static class Views
            {
                public const string MenuTargetGroup = nameof(MenuTargetGroup);
            }
        }

        public static class MenuTargetMealMoment
        {
            public const string ClassId = "NUT_MENUTARGETMEALM";

            public static class Fields
            {
                public const string MealMoment = nameof(MealMoment);
                /// <summary>
                /// This literal contains a dot, so its value "DurationTillServing.AsMinutes"
                /// differs from the identifier DurationTillServingAsMinutes.
                /// </summary>
                public const string DurationTillServingAsMinutes = "DurationTillServing.AsMinutes";
                public const string IsNoMealRegistrationDisallowed = nameof(IsNoMealRegistrationDisallowed);
                public const string MinutesTillInputClosed = nameof(MinutesTillInputClosed);
            }
        }

        public static class MenuTemplate
        {
            public const string ClassId = "NUT_MENUTEMPLATE";

            public static class DataTemplates
            {
                public const string MenuTemplateDataTemplate = nameof(MenuTemplateDataTemplate);
            }

            public static class Fields
            {
                public const string DeliveryTime = nameof(DeliveryTime);
                public const string MenuDefinition = nameof(MenuDefinition);
                /// <summary>
                /// Has the same text as CalendarMenu.Fields and PatientMenu.Fields
                /// AssortmentGroupsMaximums.
                /// </summary>
                public const string AssortmentGroupsMaximums = nameof(AssortmentGroupsMaximums);
            }

            public static class Views
            {
                public const string MenuTemplate = nameof(MenuTemplate);
            }
        }

        public static class NutritionFixedPatientMenu
        {
            /// <summary>
            /// Unlike every other ClassId in this file, this value is not an upper-case name with
            /// an underscore. It is matched only as written.
            /// </summary>
            public const string ClassId = "~virtual";

            public static class Fields
            {
                /// <summary>
                /// A const initialised from another const is itself compile-time, so this is
                /// "DefaultMenu". It follows any change to FixedPatientMenu.Fields.DefaultMenu when
                /// rebuilt.
                /// </summary>
                public const string DefaultMenu = FixedPatientMenu.Fields.DefaultMenu;
            }
        }

        public static class Patient
        {
            public const string ClassId = "PATIENT_PATIENT";

            public static class Fields
            {
                /// <summary>
                /// Has the same text as the Location class's name, but it is a field name.
                /// Location's class id is "CSZISLIB_LOCATION".
                /// </summary>
                public const string Location = nameof(Location);
            }

            public static class Views
            {
                public const string Patient = nameof(Patient);
            }
        }

        public static class PatientMealGroup
        {
            public const string ClassId = "NUT_PATMEALGRP";

            public static class DataTemplates
            {
                public const string PatientMealGroupForSelectionDataTemplate = nameof(PatientMealGroupForSelectionDataTemplate);
                public const string PatientMealGroupForSelectionDataTemplateV2 = nameof(PatientMealGroupForSelectionDataTemplateV2);
                /// <summary>
                /// Here nameof produces "ZP_PatientMealGroupDataTemplate", the same text a literal
                /// would give.
                /// </summary>
                public const string ZP_PatientMealGroupDataTemplate = nameof(ZP_PatientMealGroupDataTemplate);
            }

            public static class Fields
            {
                public const string Patient = nameof(Patient);
                public const string Prescriptions = nameof(Prescriptions);
                /// <summary>
                /// PatientMenuHolder is also a class below, with its own fields, reached through
                /// this field name.
                /// </summary>
                public const string PatientMenuHolders = nameof(PatientMenuHolders);
                public const string LocationDescription = nameof(LocationDescription);
                public const string MenuTargetGroup = nameof(MenuTargetGroup);
            }

            public static class Views
            {
                public const string PatientMealGroup = nameof(PatientMealGroup);
                public const string PatientNutritionInfo = nameof(PatientNutritionInfo);
                public const string PatientMealGroupForSelection = nameof(PatientMealGroupForSelection);
                public const string PatientMealGroupForPatientSelection = nameof(PatientMealGroupForPatientSelection);
            }
        }

        /// <summary>
        /// The only menu kind with no CopyMenuFromPreviousDayCommand and no ForEdit template or
        /// view. It is keyed by class id in the class-id maps, but no menu selection code leads to
        /// it.
        /// </summary>
        public static class PatientMenu
        {
            public const string ClassId = "NUT_PATMENU";

            public static class Commands
            {
                public const string EditOrderedDishesCommand = "commands.patientmenu.editordereddishes";
                public const string DeletePatientMenuCommand = "commands.patientmenu.delete";
                public const string NoMealOrderedOptionAvailableCommand = "commands.patientmenu.nomealorderedoptionavailable";
            }

            public static class DataTemplates
            {
                public const string PatientMenuDataTemplate = nameof(PatientMenuDataTemplate);
                public const string PatientMenuDataTemplateV2 = nameof(PatientMenuDataTemplateV2);
            }

            /// <summary>
            /// The largest field list. Several names here, such as "MenuTemplate", "DeliveryTime"
            /// and "Prescriptions", hold the same text as fields of other classes, but each one is
            /// its own constant.
            /// </summary>
            public static class Fields
            {
                public const string ChargePatient = nameof(ChargePatient);
                public const string ResolveMenuConflicts = nameof(ResolveMenuConflicts);
                public const string AvailableInputDishesForMenuSelection = nameof(AvailableInputDishesForMenuSelection);
                public const string AvailableFixedMenus = nameof(AvailableFixedMenus);
                public const string AvailableAssortmentGroups = nameof(AvailableAssortmentGroups);
                public const string Index = nameof(Index);
                public const string MealMoment = nameof(MealMoment);
                public const string Meal = nameof(Meal);
                public const string NoMeal = nameof(NoMeal);
                public const string NoMealOrdered = nameof(NoMealOrdered);
                /// <summary>
                /// Three related names: the code, its description, and MenuSelectionType itself,
                /// each distinct text.
                /// </summary>
                public const string MenuSelectionTypeCode = nameof(MenuSelectionTypeCode);
                public const string MenuSelectionTypeDescription = nameof(MenuSelectionTypeDescription);
                public const string MenuSelectionType = nameof(MenuSelectionType);
                public const string DeliveryTime = nameof(DeliveryTime);
                public const string MenuTemplate = nameof(MenuTemplate);
                public const string Prescriptions = nameof(Prescriptions);
                public const string Allergies = nameof(Allergies);
                public const string CanInputMenus = nameof(CanInputMenus);
                public const string RecurrencePattern = nameof(RecurrencePattern);
                public const string IsRecurrencePatternMenu = nameof(IsRecurrencePatternMenu);
                public const string AssortmentGroupsMaximums = nameof(AssortmentGroupsMaximums);
                public const string Dishes = nameof(Dishes);
                public const string IsOrderRegistered = nameof(IsOrderRegistered);
                /// <summary>
                /// From here, Ordered, Issued and Consumed each get a parallel set of names:
                /// registration status icon, registration available, can edit, and approved.
                /// </summary>
                public const string OrderedDishesRegistrationStatusIcon = nameof(OrderedDishesRegistrationStatusIcon);
                public const string IssuedDishesRegistrationStatusIcon = nameof(IssuedDishesRegistrationStatusIcon);
                public const string ConsumedDishesRegistrationStatusIcon = nameof(ConsumedDishesRegistrationStatusIcon);
                public const string OrderedDishesRegistrationAvailable = nameof(OrderedDishesRegistrationAvailable);
                public const string IssuedDishesRegistrationAvailable = nameof(IssuedDishesRegistrationAvailable);
                public const string ConsumedDishesRegistrationAvailable = nameof(ConsumedDishesRegistrationAvailable);
                public const string CanEditOrderedDishes = nameof(CanEditOrderedDishes);
                public const string CanEditIssuedDishes = nameof(CanEditIssuedDishes);
                public const string CanEditConsumedDishes = nameof(CanEditConsumedDishes);
                public const string CalendarMenu = nameof(CalendarMenu);
                public const string IsNoMealOrderedOptionAvailable = nameof(IsNoMealOrderedOptionAvailable);
                public const string IsChecked = nameof(IsChecked);
                public const string IsOrderedDishesApproved = nameof(IsOrderedDishesApproved);
                public const string IsIssuedDishesApproved = nameof(IsIssuedDishesApproved);
                public const string IsConsumedDishesApproved = nameof(IsConsumedDishesApproved);
                public const string MenuTargetGroup = nameof(MenuTargetGroup);
                /// <summary>
                /// nameof yields only the simple name whatever it binds to, so the value is
                /// "DateTime".
                /// </summary>
                public const string DateTime = nameof(DateTime);
                /// <summary>
                /// Toggle names exist only for Issued and Consumed. The proceed names target Issued
                /// and Consumed, and the return names target Ordered and Issued.
                /// </summary>
                public const string CanToggleIsIssuedDishesApproved = nameof(CanToggleIsIssuedDishesApproved);
                public const string CanToggleIsConsumedDishesApproved = nameof(CanToggleIsConsumedDishesApproved);
                public const string CanProceedToIssuedDishesRegistration = nameof(CanProceedToIssuedDishesRegistration);
                public const string CanProceedToConsumedDishesRegistration = nameof(CanProceedToConsumedDishesRegistration);
                public const string CanReturnToOrderedDishesRegistration = nameof(CanReturnToOrderedDishesRegistration);
                public const string CanReturnToIssuedDishesRegistration = nameof(CanReturnToIssuedDishesRegistration);
                public const string DefaultMenuCode = nameof(DefaultMenuCode);
                public const string HasCompletelySoberPrescription = nameof(HasCompletelySoberPrescription);
                /// <summary>
                /// Has the same text as the PreparationRound class name and its view name.
                /// </summary>
                public const string PreparationRound = nameof(PreparationRound);
            }

            public static class Views
            {
                public const string PatientMenu = nameof(PatientMenu);
                public const string PatientMenuInfo = nameof(PatientMenuInfo);
            }
        }

        public static class PatientMenuDish
        {
            public const string ClassId = "NUT_PATMENUDISH";

            public static class Fields
            {
                public const string Dish = nameof(Dish);
                public const string PortionQuantity = nameof(PortionQuantity);
                /// <summary>
                /// nameof makes this "AssortmentGroupCode", while
                /// PatientMenuDishInput.Fields.AssortmentGroupCode is "AssortmentGroup.Code". Same
                /// constant name, different text.
                /// </summary>
                public const string AssortmentGroupCode = nameof(AssortmentGroupCode);
            }

            public static class Views
            {
                public const string PatientMenuDishForSelection = nameof(PatientMenuDishForSelection);
                public const string ConsumedPatientMenuDishDetails = nameof(ConsumedPatientMenuDishDetails);
            }
        }

        public static class PatientMenuDishInput
        {
            public const string ClassId = "NUT_PMD_INPUT";

            public static class Commands
            {
                /// <summary>
                /// This command names "inputdish" in its text rather than the class name.
                /// </summary>
                public const string EditOrderedQuantityCommand = "commands.inputdish.editorderedquantity";
            }

            public static class DataTemplates
            {
                public const string InputDishForEditDataTemplate = nameof(InputDishForEditDataTemplate);
                public const string InputDishForEditDataTemplateV2 = nameof(InputDishForEditDataTemplateV2);
            }

            public static class Fields
            {
                public const string Description = nameof(Description);
                public const string MaximumInput = nameof(MaximumInput);
                public const string FreeInput = nameof(FreeInput);
                public const string HasSmallPortion = nameof(HasSmallPortion);
                public const string HasNormalPortion = nameof(HasNormalPortion);
                public const string HasLargePortion = nameof(HasLargePortion);
                public const string AssortmentGroup = nameof(AssortmentGroup);
                /// <summary>
                /// The constant name is the same as in PatientMenuDish.Fields and the maximums
                /// Fields, but the text differs. Here it is "AssortmentGroup.Code", while there it
                /// is "AssortmentGroupCode", so choosing the wrong class's constant yields the
                /// other string.
                /// </summary>
                public const string AssortmentGroupCode = "AssortmentGroup.Code";
                public const string Dish = nameof(Dish);
                /// <summary>
                /// A dotted literal, so it differs from the nameof-based Dish two lines up, which
                /// is "Dish".
                /// </summary>
                public const string DishDescription = "Dish.Description";
                public const string Quantity = nameof(Quantity);
                public const string PortionCode = nameof(PortionCode);
                public const string IssuedQuantity = nameof(IssuedQuantity);
                public const string ConsumedQuantity = nameof(ConsumedQuantity);
                /// <summary>
                /// The unit names exist for Issued and Consumed only; there is no ordered-quantity
                /// unit name.
                /// </summary>
                public const string IssuedQuantityUnit = nameof(IssuedQuantityUnit);
                public const string ConsumedQuantityUnit = nameof(ConsumedQuantityUnit);
                public const string HandOutInstructions = nameof(HandOutInstructions);
                public const string NonSelectableAssortmentGroups = nameof(NonSelectableAssortmentGroups);
                public const string HasConflict = nameof(HasConflict);
            }

            public static class Views
            {
                public const string InputDishForEdit = nameof(InputDishForEdit);
                public const string OrderedPatientMenuDishInputDetails = nameof(OrderedPatientMenuDishInputDetails);
                public const string IssuedPatientMenuDishInputDetails = nameof(IssuedPatientMenuDishInputDetails);
                public const string ConsumedPatientMenuDishInputDetails = nameof(ConsumedPatientMenuDishInputDetails);
            }
        }

        public static class PatientMenuHolder
        {
            public const string ClassId = "NUT_PMHOLD";

            public static class Commands
            {
                /// <summary>
                /// A lowercase command that follows the same form as the menu delete commands but
                /// is outside every map.
                /// </summary>
                public const string DeletePatientMenuHolderCommand = "commands.patientmenuholder.delete";
            }

            public static class DataTemplates
            {
                public const string PatientMenuHolderForOverviewDataTemplate = nameof(PatientMenuHolderForOverviewDataTemplate);
                public const string PatientMenuHolderForOverviewDataTemplateV2 = nameof(PatientMenuHolderForOverviewDataTemplateV2);
            }

            public static class Fields
            {
                public const string PatientMenu = nameof(PatientMenu);
                public const string MenuTargetGroup = nameof(MenuTargetGroup);
                public const string MealMoment = nameof(MealMoment);
                public const string Date = nameof(Date);
                public const string Time = nameof(Time);
                public const string MenuTemplate = nameof(MenuTemplate);
                public const string PatientMenuType = nameof(PatientMenuType);
                /// <summary>
                /// A separate field from PatientMenuType; one holds the type and the other its
                /// code.
                /// </summary>
                public const string PatientMenuTypeCode = nameof(PatientMenuTypeCode);
                public const string MenuRecurrencePattern = nameof(MenuRecurrencePattern);
                public const string Patient = nameof(Patient);
                public const string IsMealMomentOpenForMenuInput = nameof(IsMealMomentOpenForMenuInput);
                public const string HasCompletelySoberPrescription = nameof(HasCompletelySoberPrescription);
                public const string PatientMenuCode = nameof(PatientMenuCode);
            }

            /// <summary>
            /// Repeats the six codes of MenuSelectionType.Codes with identical text and adds "6".
            /// The two sets are separate constants, so changing a value in one leaves the other as
            /// it was.
            /// </summary>
            public static class MenuSelectionTypes
            {
                public const string MenuSelectionTypeBirthDay = "4";
                public const string MenuSelectionTypeBulk = "0";
                public const string MenuSelectionTypeCustom = "5";
                public const string MenuSelectionTypeExtraDish = "3";
                /// <summary>
                /// "6" has no counterpart in MenuSelectionType.Codes and keys none of the code
                /// maps, so a lookup with it finds nothing.
                /// </summary>
                public const string MenuSelectionTypeExtraMeal = "6";
                public const string MenuSelectionTypePatient = "1";
                public const string MenuSelectionTypePatientRelation = "2";
            }

            public static class Views
            {
                public const string PatientMenuHolderForOverview = nameof(PatientMenuHolderForOverview);
                public const string PatientMenuHolderForPatientSelection = nameof(PatientMenuHolderForPatientSelection);
            }
        }

        public static class Portion
        {
            /// <summary>
            /// Holds only a class id.
            /// </summary>
            public const string ClassId = "NUT_PORTION";
        }

        public static class PreparationRound
        {
            /// <summary>
            /// The class id text does not echo the class name, so it must be taken from this
            /// constant.
            /// </summary>
            public const string ClassId = "NUT_KITCHENCAP";

            /// <summary>
            /// This holder is named DataTemplate, in the singular, unlike every DataTemplates class
            /// elsewhere, so references must use that exact name.
            /// </summary>
            public static class DataTemplate
            {
                public const string PreparationRoundDataTemplate = nameof(PreparationRoundDataTemplate);
            }

            public static class Fields
            {
                public const string DeliveryTime = nameof(DeliveryTime);
                public const string DeliveryTimeDisplayValue = nameof(DeliveryTimeDisplayValue);
            }

            public static class Views
            {
                public const string PreparationRound = nameof(PreparationRound);
            }
        }

        public static class Prescription
        {
            /// <summary>
            /// The class id is a literal that does not repeat the class name.
            /// </summary>
            public const string ClassId = "NUT_PATIENTNUTPRES";

            public static class Fields
            {
                public const string Description = nameof(Description);
            }

            public static class Views
            {
                public const string PatientPrescription = nameof(PatientPrescription);
            }
        }

        public static class ProductAllergen
        {
            public const string ClassId = "NUT_PRODALLER";

            public static class Fields
            {
                /// <summary>
                /// A dotted literal, like the Allergen-related names elsewhere, so it is
                /// independent of its identifier.
                /// </summary>
                public const string AllergenDescription = "Allergen.Description";
            }
        }

        public static class RecurrancePattern
        {
            /// <summary>
            /// Holds only a class id. PatientMenu.Fields.RecurrencePattern and
            /// PatientMenuHolder.Fields.MenuRecurrencePattern are field names and do not refer to
            /// it.
            /// </summary>
            public const string ClassId = "NUT_RECCURPAT";
        }

        /// <summary>
        /// Reached by two kinds of key: class id "NUT_REGULARMENU" in the class-id maps, and code
        /// "1" in the code maps.
        /// </summary>
        public static class RegularMenu
        {
            public const string ClassId = "NUT_REGULARMENU";

            public static class Commands
            {
                public const string EditOrderedDishesCommand = "commands.regularmenu.editordereddishes";
                public const string DeleteRegularMenuCommand = "commands.regularmenu.delete";
                public const string NoMealOrderedOptionAvailableCommand = "commands.regularmenu.nomealorderedoptionavailable";
                public const string CopyMenuFromPreviousDayCommand = "Commands.RegularMenu.CopyMenuFromPreviousDayCommand";
            }

            public static class DataTemplates
            {
                public const string RegularMenuDataTemplate = "RegularMenuDataTemplate";
                public const string RegularMenuDataTemplateV2 = "RegularMenuDataTemplateV2";
                /// <summary>
                /// ZP_ names run from no suffix to V7 as separate literals, each matching its
                /// identifier. None of them is used by the maps above.
                /// </summary>
                public const string ZP_RegularMenuDataTemplate = "ZP_RegularMenuDataTemplate";
                public const string ZP_RegularMenuDataTemplateV2 = "ZP_RegularMenuDataTemplateV2";
                public const string ZP_RegularMenuDataTemplateV3 = "ZP_RegularMenuDataTemplateV3";
                public const string ZP_RegularMenuDataTemplateV4 = "ZP_RegularMenuDataTemplateV4";
                public const string ZP_RegularMenuDataTemplateV5 = "ZP_RegularMenuDataTemplateV5";
                public const string ZP_RegularMenuDataTemplateV6 = "ZP_RegularMenuDataTemplateV6";
                public const string ZP_RegularMenuDataTemplateV7 = "ZP_RegularMenuDataTemplateV7";
                /// <summary>
                /// The ForEdit templates run from no suffix to V7 and use nameof, so each value
                /// equals its identifier.
                /// </summary>
                public const string RegularMenuForEditDataTemplate = nameof(RegularMenuForEditDataTemplate);
                public const string RegularMenuForEditDataTemplateV2 = nameof(RegularMenuForEditDataTemplateV2);
                public const string RegularMenuForEditDataTemplateV3 = nameof(RegularMenuForEditDataTemplateV3);
                public const string RegularMenuForEditDataTemplateV4 = nameof(RegularMenuForEditDataTemplateV4);
                public const string RegularMenuForEditDataTemplateV5 = nameof(RegularMenuForEditDataTemplateV5);
                public const string RegularMenuForEditDataTemplateV6 = nameof(RegularMenuForEditDataTemplateV6);
                public const string RegularMenuForEditDataTemplateV7 = nameof(RegularMenuForEditDataTemplateV7);
                public const string RegularMenuForSameAsYesterday = nameof(RegularMenuForSameAsYesterday);
            }

            public static class Fields
            {
                /// <summary>
                /// This literal joins the CalendarMenu field name with the AssortmentGroupsMaximums
                /// field name, but it is written out rather than built from those constants.
                /// </summary>
                public const string CalendarMenuAssortmentGroupsMaximums = "CalendarMenu.AssortmentGroupsMaximums";
                public const string MealMomentLinks = "MenuTargetGroup.MealMomentLinks";
            }

            public static class Views
            {
                public const string RegularMenu = nameof(RegularMenu);
                public const string RegularMenuInfo = nameof(RegularMenuInfo);
                public const string RegularMenuForEdit = nameof(RegularMenuForEdit);
            }
        }

        public static class RelationMenu
        {
            /// <summary>
            /// Menu kind reached by "NUT_RELATIONMENU" and by code "2". Code "2" is not in the
            /// template-based list.
            /// </summary>
            public const string ClassId = "NUT_RELATIONMENU";

            public static class Commands
            {
                public const string EditOrderedDishesCommand = "commands.relationmenu.editordereddishes";
                public const string DeleteRelationMenuCommand = "commands.relationmenu.delete";
                public const string NoMealOrderedOptionAvailableCommand = "commands.relationmenu.nomealorderedoptionavailable";
                public const string CopyMenuFromPreviousDayCommand = "Commands.RelationMenu.CopyMenuFromPreviousDayCommand";
            }

            public static class DataTemplates
            {
                public const string RelationMenuDataTemplate = "RelationMenuDataTemplate";
                public const string RelationMenuDataTemplateV2 = "RelationMenuDataTemplateV2";
                /// <summary>
                /// Runs from no suffix to V7 like RegularMenu's ForEdit series; BirthdayMenu,
                /// CustomMenu and ExtraMenu stop at V5.
                /// </summary>
                public const string RelationMenuForEditDataTemplate = nameof(RelationMenuForEditDataTemplate);
                public const string RelationMenuForEditDataTemplateV2 = nameof(RelationMenuForEditDataTemplateV2);
                public const string RelationMenuForEditDataTemplateV3 = nameof(RelationMenuForEditDataTemplateV3);
                public const string RelationMenuForEditDataTemplateV4 = nameof(RelationMenuForEditDataTemplateV4);
                public const string RelationMenuForEditDataTemplateV5 = nameof(RelationMenuForEditDataTemplateV5);
                public const string RelationMenuForEditDataTemplateV6 = nameof(RelationMenuForEditDataTemplateV6);
                public const string RelationMenuForEditDataTemplateV7 = nameof(RelationMenuForEditDataTemplateV7);
                /// <summary>
                /// Stands outside the numbered series. ExtraMenu and RegularMenu have matching
                /// SameAsYesterday names, and no map refers to any of them.
                /// </summary>
                public const string RelationMenuForSameAsYesterday = nameof(RelationMenuForSameAsYesterday);
            }

            public static class Views
            {
                public const string RelationMenu = nameof(RelationMenu);
                public const string RelationMenuInfo = nameof(RelationMenuInfo);
                public const string RelationMenuForEdit = nameof(RelationMenuForEdit);
            }
        }
    }
}
