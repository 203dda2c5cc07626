/*
 * Builds service callers for reading and writing patient menus of six kinds (regular, patient,
 * relation, custom, extra and birthday), plus callers for target groups, meal groups, templates,
 * meal moments, dishes, deletion and nutrition information. Each builder wraps a service call
 * definition in a caller from Factory and returns it without running it, so the caller decides
 * when to execute or probe it. Menu-kind callers share a NUT_MENUSELTYPE code, an info or entity
 * name, a data template list and a NUT_ code. Data template lists come from
 * GetDataTemplateVersions using the shared version constant. The Acquire methods map a selection
 * type code to the matching builder, and for code "1" first ask IsPatientMenuTypeRegularMenu
 * whether regular or patient menus apply.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Repositories
{
    /// <summary>
    /// Repository for nutrition menus; every public builder here is stateless apart from the
    /// version constant, so builders can be called in any order and repeatedly.
    /// </summary>
    public class MenuRepository : Repository, IMenuRepository
    {
        /// <summary>
        /// Newest data template version requested for every single-menu caller; lists run from this
        /// number down to 1, so raising it to 6 adds a "V6" name at the front for all six menu
        /// kinds at once.
        /// </summary>
        private const int currentPatientMenuDataTemplateVersion = 5;

        /// <summary>
        /// Resolves the repository through the service locator on every access rather than caching
        /// it; the explicit cast throws InvalidCastException if the registered IMenuRepository is
        /// some other type, and yields null if the lookup returns null.
        /// </summary>
        public static MenuRepository Instance => (MenuRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IMenuRepository>();

        /// <summary>
        /// Expands a template base name into versioned names, newest first:
        /// ("PatientMenuDataTemplate", 5) gives PatientMenuDataTemplateV5, V4, V3, V2, V1. A
        /// currentVersion of 0 or below skips the loop and returns an empty array.
        /// </summary>
        private string[] GetDataTemplateVersions(string dataTemplate, int currentVersion)
        {
            var versions = new List<string>();
            // Counting down puts the highest version at index 0; the definitions receive the names
            // in exactly this order.
            for (var version = currentVersion; version > 0; version--) // From newest to oldest
            {
                // The version number is appended without padding, so version 10 would produce
                // "...V10", not "...V010".
                versions.Add(dataTemplate + string.Format("V{0}", version));
            }

            return versions.ToArray();
        }

        /// <summary>
        /// Decides how selection type code "1" is routed: a true result sends the Acquire methods
        /// to the Regular* builders, false to the Patient* builders. It checks the unversioned name
        /// "RegularMenuDataTemplate", not the V1..V5 names the regular callers send.
        /// </summary>
        public async Task<bool> IsPatientMenuTypeRegularMenu()
        {
            // Awaited on every call, so each code "1" acquisition performs its own lookup; nothing
            // is cached here.
            var regularMenuReference = await VersionChecker.DataTemplatesExistsAsync(new[] { "RegularMenuDataTemplate" });

            // The cast needs a non-null result; it turns whatever VersionChecker returned into a
            // plain bool for the conditional in the Acquire methods.
            return (bool)regularMenuReference;
        }

        /// <summary>
        /// Normaal = 1 
        /// </summary>
        public IServiceCaller<IEnumerable<IPatientMenu>> GetRegularMenusServiceCaller(DateTime date,
            HiXObjectReference menuTargetGroupId = null)
        {
            // List caller for regular menus on the given date; it passes null where single-menu
            // callers pass a template list, and "RegularMenuInfo" as the info name. Regular and
            // patient lists both send selection type "1" and differ only in info name and NUT_
            // code.
            return Factory.CreateCollectionServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenusServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "1"), menuTargetGroupId, "RegularMenuInfo", null, "NUT_REGULARMENU"));
        }

        /// <summary>
        /// Patient specific menu's = 1 
        /// </summary>
        public IServiceCaller<IEnumerable<IPatientMenu>> GetPatientMenusServiceCaller(DateTime date,
            HiXObjectReference menuTargetGroupId = null)
        {
            // Same request shape as the regular list but with "PatientMenuInfo" and "NUT_PATMENU";
            // IsPatientMenusServiceCallerAvailableAsync probes availability through this builder.
            return Factory.CreateCollectionServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenusServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "1"), menuTargetGroupId, "PatientMenuInfo", null, "NUT_PATMENU"));
        }

        /// <summary>
        /// Productcode relationmenu = 2
        /// </summary>
        public IServiceCaller<IEnumerable<IPatientMenu>> GetRelationMenusServiceCaller(DateTime date,
            HiXObjectReference menuTargetGroupId = null)
        {
            // Relation menus use selection type "2", matching case "2" in the Acquire methods.
            return Factory.CreateCollectionServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenusServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "2"), menuTargetGroupId, "RelationMenuInfo", null, "NUT_RELATIONMENU"));
        }

        /// <summary>
        /// Productcode custommenu = 5
        /// </summary>
        public IServiceCaller<IEnumerable<IPatientMenu>> GetCustomMenusServiceCaller(DateTime date,
            HiXObjectReference menuTargetGroupId = null)
        {
            // Custom menus use selection type "5", matching case "5" in the Acquire methods.
            return Factory.CreateCollectionServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenusServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "5"), menuTargetGroupId, "CustomMenuInfo", null, "NUT_CUSTOMMENU"));
        }

        /// <summary>
        /// Productcode extramenu = 3
        /// </summary>
        public IServiceCaller<IEnumerable<IPatientMenu>> GetExtraMenusServiceCaller(DateTime date,
            HiXObjectReference menuTargetGroupId = null)
        {
            // Extra menus use selection type "3", matching case "3" in the Acquire methods.
            return Factory.CreateCollectionServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenusServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "3"), menuTargetGroupId, "ExtraMenuInfo", null, "NUT_EXTRAMENU"));
        }

        /// <summary>
        /// Productcode birthdaymenu = 4
        /// </summary>
        public IServiceCaller<IEnumerable<IPatientMenu>> GetBirthdayMenusServiceCaller(DateTime date,
            HiXObjectReference menuTargetGroupId = null)
        {
            // Birthday menus use selection type "4", matching case "4" in the Acquire methods.
            return Factory.CreateCollectionServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenusServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "4"), menuTargetGroupId, "BirthdayMenuInfo", null, "NUT_BIRTHDAYMENU"));
        }

        /// <summary>
        /// Caller that fetches one regular menu by id, sending RegularMenuDataTemplateV5 down to V1
        /// with entity name "RegularMenu"; unlike the list callers, no date or selection type is
        /// passed.
        /// </summary>
        public IServiceCaller<IPatientMenu> GetRegularMenuServiceCaller(HiXObjectReference patientMenuId)
        {
            var dataTemplates = GetDataTemplateVersions("RegularMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenuServiceCallDefinition(patientMenuId,
                "RegularMenu",
                dataTemplates,
                "NUT_REGULARMENU"));
        }

        /// <summary>
        /// Single patient menu fetch; chosen by the code "1" acquisition when
        /// IsPatientMenuTypeRegularMenu reports false.
        /// </summary>
        public IServiceCaller<IPatientMenu> GetPatientMenuServiceCaller(HiXObjectReference patientMenuId)
        {
            var dataTemplates = GetDataTemplateVersions("PatientMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenuServiceCallDefinition(patientMenuId,
                "PatientMenu",
                dataTemplates,
                "NUT_PATMENU"));
        }

        /// <summary>
        /// Single relation menu fetch with RelationMenuDataTemplateV5..V1.
        /// </summary>
        public IServiceCaller<IPatientMenu> GetRelationMenuServiceCaller(HiXObjectReference patientMenuId)
        {
            var dataTemplates = GetDataTemplateVersions("RelationMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenuServiceCallDefinition(patientMenuId,
                "RelationMenu",
                dataTemplates,
                "NUT_RELATIONMENU"));
        }

        /// <summary>
        /// Single custom menu fetch with CustomMenuDataTemplateV5..V1.
        /// </summary>
        public IServiceCaller<IPatientMenu> GetCustomMenuServiceCaller(HiXObjectReference patientMenuId)
        {
            var dataTemplates = GetDataTemplateVersions("CustomMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenuServiceCallDefinition(patientMenuId,
                "CustomMenu",
                dataTemplates,
                "NUT_CUSTOMMENU"));
        }

        /// <summary>
        /// Single extra menu fetch with ExtraMenuDataTemplateV5..V1.
        /// </summary>
        public IServiceCaller<IPatientMenu> GetExtraMenuServiceCaller(HiXObjectReference patientMenuId)
        {
            var dataTemplates = GetDataTemplateVersions("ExtraMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenuServiceCallDefinition(patientMenuId,
                "ExtraMenu",
                dataTemplates,
                "NUT_EXTRAMENU"));
        }

        /// <summary>
        /// Single birthday menu fetch; the entity name is "BirthdayMenu".
        /// </summary>
        public IServiceCaller<IPatientMenu> GetBirthdayMenuServiceCaller(HiXObjectReference patientMenuId)
        {
            // The template base is written "BirthDayMenuDataTemplate" with a capital D, and the
            // versioned names are built from it verbatim (BirthDayMenuDataTemplateV5..V1), so any
            // change to this base changes every name sent.
            var dataTemplates = GetDataTemplateVersions("BirthDayMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetPatientMenuServiceCallDefinition(patientMenuId,
                "BirthdayMenu",
                dataTemplates,
                "NUT_BIRTHDAYMENU"));
        }

        /// <summary>
        /// Caller that saves an existing regular menu; all arguments go to the definition
        /// unchanged, with the selection type inserted second. Dishes, quantities and portions are
        /// passed through as given, and no check that their lengths match happens here.
        /// </summary>
        public IServiceCaller<IPatientMenu> PostRegularMenuServiceCaller(HiXObjectReference patientMenuId,
            HiXObjectReference menuTemplateId,
            HiXObjectReference mealMomentId,
            DateTime date,
            bool noMeal,
            HiXCollectionReference dishes,
            List<double> quantities,
            HiXCollectionReference portions,
            HiXObjectReference menuTargetGroupId = null)
        {
            var dataTemplates = GetDataTemplateVersions("RegularMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            // Definition argument order: menu id, selection type, template, meal moment, date,
            // noMeal, dishes, quantities, portions, target group, then entity name, template
            // versions and NUT_ code.
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new PostPatientMenuServiceCallDefinition(patientMenuId,
                                new HiXObjectReference("NUT_MENUSELTYPE", "1"),
                                menuTemplateId,
                                mealMomentId,
                                date,
                                noMeal,
                                dishes,
                                quantities,
                                portions,
                                menuTargetGroupId,
                                "RegularMenu",
                                dataTemplates,
                                "NUT_REGULARMENU"));
        }

        /// <summary>
        /// Patient menu save; identical to the regular save except for the template base, entity
        /// name "PatientMenu" and "NUT_PATMENU", while still sending selection type "1".
        /// </summary>
        public IServiceCaller<IPatientMenu> PostPatientMenuServiceCaller(HiXObjectReference patientMenuId,
            HiXObjectReference menuTemplateId,
            HiXObjectReference mealMomentId,
            DateTime date,
            bool noMeal,
            HiXCollectionReference dishes,
            List<double> quantities,
            HiXCollectionReference portions,
            HiXObjectReference menuTargetGroupId = null)
        {
            var dataTemplates = GetDataTemplateVersions("PatientMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new PostPatientMenuServiceCallDefinition(patientMenuId,
                                new HiXObjectReference("NUT_MENUSELTYPE", "1"),
                                menuTemplateId,
                                mealMomentId,
                                date,
                                noMeal,
                                dishes,
                                quantities,
                                portions,
                                menuTargetGroupId,
                                "PatientMenu",
                                dataTemplates,
                                "NUT_PATMENU"));
        }

        /// <summary>
        /// Relation menu save with selection type "2".
        /// </summary>
        public IServiceCaller<IPatientMenu> PostRelationMenuServiceCaller(HiXObjectReference patientMenuId,
            HiXObjectReference menuTemplateId,
            HiXObjectReference mealMomentId,
            DateTime date,
            bool noMeal,
            HiXCollectionReference dishes,
            List<double> quantities,
            HiXCollectionReference portions,
            HiXObjectReference menuTargetGroupId = null)
        {
            var dataTemplates = GetDataTemplateVersions("RelationMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new PostPatientMenuServiceCallDefinition(patientMenuId,
                                new HiXObjectReference("NUT_MENUSELTYPE", "2"),
                                menuTemplateId,
                                mealMomentId,
                                date,
                                noMeal,
                                dishes,
                                quantities,
                                portions,
                                menuTargetGroupId,
                                "RelationMenu",
                                dataTemplates,
                                "NUT_RELATIONMENU"));
        }

        /// <summary>
        /// Custom menu save with selection type "5".
        /// </summary>
        public IServiceCaller<IPatientMenu> PostCustomMenuServiceCaller(HiXObjectReference patientMenuId,
            HiXObjectReference menuTemplateId,
            HiXObjectReference mealMomentId,
            DateTime date,
            bool noMeal,
            HiXCollectionReference dishes,
            List<double> quantities,
            HiXCollectionReference portions,
            HiXObjectReference menuTargetGroupId = null)
        {
            var dataTemplates = GetDataTemplateVersions("CustomMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new PostPatientMenuServiceCallDefinition(
                                patientMenuId,
                                new HiXObjectReference("NUT_MENUSELTYPE", "5"),
                                menuTemplateId,
                                mealMomentId,
                                date,
                                noMeal,
                                dishes,
                                quantities,
                                portions,
                                menuTargetGroupId,
                                "CustomMenu",
                                dataTemplates,
                                "NUT_CUSTOMMENU"));
        }

        /// <summary>
        /// Extra menu save with selection type "3".
        /// </summary>
        public IServiceCaller<IPatientMenu> PostExtraMenuServiceCaller(HiXObjectReference patientMenuId,
            HiXObjectReference menuTemplateId,
            HiXObjectReference mealMomentId,
            DateTime date,
            bool noMeal,
            HiXCollectionReference dishes,
            List<double> quantities,
            HiXCollectionReference portions,
            HiXObjectReference menuTargetGroupId = null)
        {
            var dataTemplates = GetDataTemplateVersions("ExtraMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new PostPatientMenuServiceCallDefinition(patientMenuId,
                                new HiXObjectReference("NUT_MENUSELTYPE", "3"),
                                menuTemplateId,
                                mealMomentId,
                                date,
                                noMeal,
                                dishes,
                                quantities,
                                portions,
                                menuTargetGroupId,
                                "ExtraMenu",
                                dataTemplates,
                                "NUT_EXTRAMENU"));
        }

        /// <summary>
        /// Birthday menu save with selection type "4", again using the "BirthDayMenuDataTemplate"
        /// base spelling.
        /// </summary>
        public IServiceCaller<IPatientMenu> PostBirthdayMenuServiceCaller(HiXObjectReference patientMenuId,
            HiXObjectReference menuTemplateId,
            HiXObjectReference mealMomentId,
            DateTime date,
            bool noMeal,
            HiXCollectionReference dishes,
            List<double> quantities,
            HiXCollectionReference portions,
            HiXObjectReference menuTargetGroupId = null)
        {
            var dataTemplates = GetDataTemplateVersions("BirthDayMenuDataTemplate", currentPatientMenuDataTemplateVersion);

            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new PostPatientMenuServiceCallDefinition(patientMenuId,
                                                                                                                           new HiXObjectReference("NUT_MENUSELTYPE", "4"),
                                                                                                                           menuTemplateId,
                                                                                                                           mealMomentId,
                                                                                                                           date,
                                                                                                                           noMeal,
                                                                                                                           dishes,
                                                                                                                           quantities,
                                                                                                                           portions,
                                                                                                                           menuTargetGroupId,
                                                                                                                           "BirthdayMenu",
                                                                                                                           dataTemplates,
                                                                                                                           "NUT_BIRTHDAYMENU"));
        }

        /// <summary>
        /// Caller that creates a new regular menu for a date; the optional meal, template, target
        /// group and recurrence pattern references default to null and are passed through as null
        /// when omitted.
        /// </summary>
        public IServiceCaller<IPatientMenu> CreateRegularMenuServiceCaller(DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("RegularMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            // Creation sends the date first and the selection type second, followed by the
            // optional references in the same order as the parameters.
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new CreatePatientMenuServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "1"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "RegularMenu", dataTemplates, "NUT_REGULARMENU"));
        }

        /// <summary>
        /// Patient menu creation; also selection type "1", so only the template base, entity name
        /// and NUT_ code distinguish it from regular creation.
        /// </summary>
        public IServiceCaller<IPatientMenu> CreatePatientMenuServiceCaller(DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("PatientMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new CreatePatientMenuServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "1"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "PatientMenu", dataTemplates, "NUT_PATMENU"));
        }

        /// <summary>
        /// Relation menu creation with selection type "2".
        /// </summary>
        public IServiceCaller<IPatientMenu> CreateRelationMenuServiceCaller(DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("RelationMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new CreatePatientMenuServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "2"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "RelationMenu", dataTemplates, "NUT_RELATIONMENU"));
        }

        /// <summary>
        /// Custom menu creation with selection type "5".
        /// </summary>
        public IServiceCaller<IPatientMenu> CreateCustomMenuServiceCaller(DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("CustomMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new CreatePatientMenuServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "5"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "CustomMenu", dataTemplates, "NUT_CUSTOMMENU"));
        }

        /// <summary>
        /// Extra menu creation with selection type "3".
        /// </summary>
        public IServiceCaller<IPatientMenu> CreateExtraMenuServiceCaller(DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("ExtraMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new CreatePatientMenuServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "3"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "ExtraMenu", dataTemplates, "NUT_EXTRAMENU"));
        }

        /// <summary>
        /// Birthday menu creation with selection type "4".
        /// </summary>
        public IServiceCaller<IPatientMenu> CreateBirthdayMenuServiceCaller(DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("BirthDayMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new CreatePatientMenuServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", "4"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "BirthdayMenu", dataTemplates, "NUT_BIRTHDAYMENU"));
        }

        /// <summary>
        /// Caller for the get-or-create definition: it takes the existing menu id plus everything
        /// creation needs, so the definition receives both in one request.
        /// </summary>
        public IServiceCaller<IPatientMenu> GetOrCreateRegularMenuServiceCaller(HiXObjectReference patientMenuId, DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("RegularMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            // The menu id comes first, then the date and selection type, then the same optional
            // references that creation uses.
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetOrCreatePatientMenuServiceCallDefinition(patientMenuId, date, new HiXObjectReference("NUT_MENUSELTYPE", "1"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "RegularMenu", dataTemplates, "NUT_REGULARMENU"));
        }

        /// <summary>
        /// Patient get-or-create with selection type "1".
        /// </summary>
        public IServiceCaller<IPatientMenu> GetOrCreatePatientMenuServiceCaller(HiXObjectReference patientMenuId, DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("PatientMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetOrCreatePatientMenuServiceCallDefinition(patientMenuId, date, new HiXObjectReference("NUT_MENUSELTYPE", "1"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "PatientMenu", dataTemplates, "NUT_PATMENU"));
        }

        /// <summary>
        /// Relation get-or-create with selection type "2".
        /// </summary>
        public IServiceCaller<IPatientMenu> GetOrCreateRelationMenuServiceCaller(HiXObjectReference patientMenuId, DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("RelationMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetOrCreatePatientMenuServiceCallDefinition(patientMenuId, date, new HiXObjectReference("NUT_MENUSELTYPE", "2"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "RelationMenu", dataTemplates, "NUT_RELATIONMENU"));
        }

        /// <summary>
        /// Custom get-or-create with selection type "5".
        /// </summary>
        public IServiceCaller<IPatientMenu> GetOrCreateCustomMenuServiceCaller(HiXObjectReference patientMenuId, DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("CustomMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetOrCreatePatientMenuServiceCallDefinition(patientMenuId, date, new HiXObjectReference("NUT_MENUSELTYPE", "5"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "CustomMenu", dataTemplates, "NUT_CUSTOMMENU"));
        }

        /// <summary>
        /// Extra get-or-create with selection type "3".
        /// </summary>
        public IServiceCaller<IPatientMenu> GetOrCreateExtraMenuServiceCaller(HiXObjectReference patientMenuId, DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("ExtraMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetOrCreatePatientMenuServiceCallDefinition(patientMenuId, date, new HiXObjectReference("NUT_MENUSELTYPE", "3"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "ExtraMenu", dataTemplates, "NUT_EXTRAMENU"));
        }

        /// <summary>
        /// Birthday get-or-create with selection type "4".
        /// </summary>
        public IServiceCaller<IPatientMenu> GetOrCreateBirthdayMenuServiceCaller(HiXObjectReference patientMenuId, DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            var dataTemplates = GetDataTemplateVersions("BirthDayMenuDataTemplate", currentPatientMenuDataTemplateVersion);
            return Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetOrCreatePatientMenuServiceCallDefinition(patientMenuId, date, new HiXObjectReference("NUT_MENUSELTYPE", "4"), mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId, "BirthdayMenu", dataTemplates, "NUT_BIRTHDAYMENU"));
        }

        /// <summary>
        /// Reports whether the get-or-create service call is available.
        /// </summary>
        public async Task<bool> IsGetOrCreatePatientMenuServiceCallerAvailableAsync()
        {
            // The definition is built with null ids, default(DateTime), a null template list and
            // null codes; these arguments carry no menu data and exist only so IsAvailableAsync
            // can be asked of a caller of this definition type.
            return await Factory.CreateObjectServiceCaller<IPatientMenu, PatientMenuV1>(new GetOrCreatePatientMenuServiceCallDefinition(null, default(DateTime), null, null, null, null, null, null, null, null))
                .IsAvailableAsync();
        }

        /// <inheritdoc />
        public async Task<bool> IsPatientMenusServiceCallerAvailableAsync()
        {
            // Probes through the patient menu list builder with default(DateTime), the earliest
            // DateTime value, as a placeholder date.
            return await GetPatientMenusServiceCaller(default(DateTime)).IsAvailableAsync();
        }

        /// <inheritdoc />
        public async Task<bool> IsPatientMealGroupsServiceCallerAvailableAsync()
        {
            // Probes through the meal group builder with default(DateTime) and null target group
            // and location.
            return await GetPatientMealGroupsServiceCaller(default(DateTime), null, null).IsAvailableAsync();
        }

        /// <summary>
        /// Maps a selection type code to a fetch caller for one menu. The switch compares exact
        /// strings, so a null, padded or unknown code matches no case.
        /// </summary>
        public async Task<IServiceCaller<IPatientMenu>> AcquireGetPatientMenuServiceCallerByMenuSelectionTypeCodeAsync(string menuSelectionTypeCode, HiXObjectReference patientMenuId)
        {
            switch (menuSelectionTypeCode)
            {
                // Code "1" is the only case that awaits anything; the other cases return their
                // caller synchronously inside the async method.
                case "1":
                    // Regular vs patient is decided per call by IsPatientMenuTypeRegularMenu, so
                    // both variants may be returned over time if the template check changes.
                    return await IsPatientMenuTypeRegularMenu() ? GetRegularMenuServiceCaller(patientMenuId) : GetPatientMenuServiceCaller(patientMenuId);
                case "2":
                    return GetRelationMenuServiceCaller(patientMenuId);
                case "5":
                    return GetCustomMenuServiceCaller(patientMenuId);
                case "3":
                    return GetExtraMenuServiceCaller(patientMenuId);
                case "4":
                    return GetBirthdayMenuServiceCaller(patientMenuId);
            }

            // Unmatched codes end here, so callers receive a null caller, not an exception, and
            // must check before using it.
            return null;
        }

        /// <summary>
        /// Same code mapping as the fetch acquisition, returning creation callers; every optional
        /// reference is forwarded positionally to the chosen builder.
        /// </summary>
        public async Task<IServiceCaller<IPatientMenu>> AcquireCreatePatientMenuServiceCallerByMenuSelectionTypeCodeAsync(string menuSelectionTypeCode, DateTime date, HiXObjectReference mealId, HiXObjectReference menuTemplateId, HiXObjectReference menuTargetGroupId, HiXObjectReference recurrencePatternId)
        {
            switch (menuSelectionTypeCode)
            {
                case "1":
                    // The await resolves before either builder runs, so only one creation caller
                    // is constructed.
                    return await IsPatientMenuTypeRegularMenu() ? CreateRegularMenuServiceCaller(date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId)
                        : CreatePatientMenuServiceCaller(date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId);
                case "2":
                    return CreateRelationMenuServiceCaller(date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId);
                case "5":
                    return CreateCustomMenuServiceCaller(date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId);
                case "3":
                    return CreateExtraMenuServiceCaller(date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId);
                case "4":
                    return CreateBirthdayMenuServiceCaller(date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId);
            }

            // Unknown codes give a null caller here too.
            return null;
        }

        /// <summary>
        /// Same code mapping for get-or-create callers; the optional parameters default to null
        /// just as in the individual GetOrCreate builders.
        /// </summary>
        public async Task<IServiceCaller<IPatientMenu>> AcquireGetOrCreatePatientMenuServiceCallerByMenuSelectionTypeCodeAsync(string menuSelectionTypeCode, HiXObjectReference patientMenuId, DateTime date, HiXObjectReference mealId = null, HiXObjectReference menuTemplateId = null, HiXObjectReference menuTargetGroupId = null, HiXObjectReference recurrencePatternId = null)
        {
            switch (menuSelectionTypeCode)
            {
                case "1":
                    // Code "1" again splits on the regular-menu template check.
                    return await IsPatientMenuTypeRegularMenu() ? GetOrCreateRegularMenuServiceCaller(patientMenuId, date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId)
                        : GetOrCreatePatientMenuServiceCaller(patientMenuId, date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId);
                case "2":
                    return GetOrCreateRelationMenuServiceCaller(patientMenuId, date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId);
                case "5":
                    return GetOrCreateCustomMenuServiceCaller(patientMenuId, date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId);
                case "3":
                    return GetOrCreateExtraMenuServiceCaller(patientMenuId, date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId);
                case "4":
                    return GetOrCreateBirthdayMenuServiceCaller(patientMenuId, date, mealId, menuTemplateId, menuTargetGroupId, recurrencePatternId);
            }

            // Unknown codes give a null caller.
            return null;
        }

        /// <summary>
        /// Same code mapping for save callers; mealId is forwarded into the builders' mealMomentId
        /// parameter, and menuTargetGroupId defaults to null.
        /// </summary>
        public async Task<IServiceCaller<IPatientMenu>> AcquirePostPatientMenuServiceCallerByMenuSelectionTypeCodeAsync(string menuSelectionTypeCode, HiXObjectReference patientMenuId, HiXObjectReference menuTemplateId, HiXObjectReference mealId, DateTime date, bool noMeal, HiXCollectionReference dishes, List<double> quantities, HiXCollectionReference portions, HiXObjectReference menuTargetGroupId = null)
        {
            switch (menuSelectionTypeCode)
            {
                case "1":
                    // Code "1" chooses between the regular and patient save builders using the
                    // same check as the other acquisitions.
                    return await IsPatientMenuTypeRegularMenu() ? PostRegularMenuServiceCaller(patientMenuId, menuTemplateId, mealId, date, noMeal, dishes, quantities, portions, menuTargetGroupId)
                        : PostPatientMenuServiceCaller(patientMenuId, menuTemplateId, mealId, date, noMeal, dishes, quantities, portions, menuTargetGroupId);
                case "2":
                    return PostRelationMenuServiceCaller(patientMenuId, menuTemplateId, mealId, date, noMeal, dishes, quantities, portions, menuTargetGroupId);
                case "5":
                    return PostCustomMenuServiceCaller(patientMenuId, menuTemplateId, mealId, date, noMeal, dishes, quantities, portions, menuTargetGroupId);
                case "3":
                    return PostExtraMenuServiceCaller(patientMenuId, menuTemplateId, mealId, date, noMeal, dishes, quantities, portions, menuTargetGroupId);
                case "4":
                    return PostBirthdayMenuServiceCaller(patientMenuId, menuTemplateId, mealId, date, noMeal, dishes, quantities, portions, menuTargetGroupId);
            }

            // Unknown codes give a null caller.
            return null;
        }

        /// <summary>
        /// Caller listing menu target groups; the definition takes no arguments, and items are
        /// materialized as MenuTargetGroup and exposed as IMenuTargetGroup.
        /// </summary>
        public IServiceCaller<IEnumerable<IMenuTargetGroup>> GetMenuTargetGroupsServiceCaller()
        {
            var definition = new GetMenuTargetGroupsServiceCallDefinition();
            return Factory.CreateCollectionServiceCaller<IMenuTargetGroup, MenuTargetGroup>(definition);
        }

        /// <summary>
        /// Caller listing meal groups for a date, target group and location;
        /// IsPatientMealGroupsServiceCallerAvailableAsync probes through this builder with null
        /// references.
        /// </summary>
        public IServiceCaller<IEnumerable<IPatientMealGroup>> GetPatientMealGroupsServiceCaller(DateTime date, HiXObjectReference menuTargetGroupId, HiXObjectReference locationId)
        {
            return Factory.CreateCollectionServiceCaller<IPatientMealGroup, PatientMealGroup>(new GetPatientMealGroupsServiceCallDefinitionV1(date, menuTargetGroupId, locationId));
        }

        /// <summary>
        /// Unlike the interface-typed lists, this exposes the concrete MenuTemplateV1 type through
        /// the single-type-argument factory overload.
        /// </summary>
        public IServiceCaller<IEnumerable<MenuTemplateV1>> GetExtraMenuTemplatesServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<MenuTemplateV1>(new GetExtraMenuTemplatesServiceCallDefinitionV1());
        }

        /// <summary>
        /// Caller listing meal moments for a date; the optional target group is forwarded as null
        /// when omitted, and items are the concrete Meal type.
        /// </summary>
        public IServiceCaller<IEnumerable<Meal>> GetMealMomentsServiceCaller(DateTime date, HiXObjectReference menuTargetGroupId = null)
        {
            var definition = new GetMealMomentsServiceCallDefinition(date, menuTargetGroupId);
            return Factory.CreateCollectionServiceCaller<Meal>(definition);
        }

        /// <summary>
        /// Caller fetching one dish by id, materialized as Dish and exposed as IDish.
        /// </summary>
        public IServiceCaller<IDish> GetDishServiceCaller(HiXObjectReference dishId)
        {
            var definition = new GetDishServiceCallDefinition(dishId);
            return Factory.CreateObjectServiceCaller<IDish, Dish>(definition);
        }

        /// <summary>
        /// Custom menu templates use the same concrete MenuTemplateV1 element type as extra menu
        /// templates, but a different definition.
        /// </summary>
        public IServiceCaller<IEnumerable<MenuTemplateV1>> GetCustomMenuTemplatesServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<MenuTemplateV1>(new GetCustomMenuTemplatesServiceCallDefinitionV1());
        }

        /// <summary>
        /// Returns a caller for deleting a menu rather than deleting it; the deletion only happens
        /// when the returned caller is executed, and its result is a bool.
        /// </summary>
        public IServiceCaller<bool> DeletePatientMenu(HiXObjectReference patientMenuId)
        {
            var serviceCallDefiniton = new DeletePatientMenuServiceCallDefinition(patientMenuId);
            return Factory.CreateServiceCaller<bool>(serviceCallDefiniton);
        }

        /// <summary>
        /// Returns a caller for nutrition information built on
        /// GetPatientMealGroupServiceCallDefinition, not on the V1 meal groups definition used by
        /// GetPatientMealGroupsServiceCaller.
        /// </summary>
        public IServiceCaller<PatientNutritionInformation> GetPatientNutritionInformation(DateTime date, HiXObjectReference menuTargetGroupId = null)
        {
            return Factory.CreateObjectServiceCaller<PatientNutritionInformation>(new GetPatientMealGroupServiceCallDefinition(date, menuTargetGroupId));
        }
    }
}
