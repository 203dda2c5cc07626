namespace ZenreNor.PlatformServices.ResourcePlanning.Contracts
{
    /// <summary>
    /// Class containing constants used by <see cref="IResourcePlanningService"/>
    /// </summary>
    public static class ResourcePlanningContractsConstants
    {
        /// <summary>
        /// Groups the names used to address the PlanObject backbone class. ClassId is a const, so
        /// its value is compiled into callers and into the HiXClassId attributes on the service
        /// contract; changing it means rebuilding every consumer.
        /// </summary>
        public static class PlanObject
        {
            /// <summary>
            /// The name of the backbone class PlanObject.
            /// </summary>
            public const string ClassId = "RP_PLANOBJECT";

            /// <summary>
            /// The fields that make up the backbone class PlanObject.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// These field names are static fields rather than consts, so they are read at run
                /// time and any code can reassign them. They cannot be used in attribute arguments.
                /// </summary>
                public static string StartDateTime = "StartDateTime";
                public static string StartTime = "StartTime";
                public static string StartTimePlan = "StartTimePlan";
            }

            /// <summary>
            /// The data templates available for the <see cref="ClassId"/>.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Also a static field, not a const. The data template name is resolved when it is
                /// read, not compiled into callers.
                /// </summary>
                public static string PlanObject = "PlanObjectTemplate";
            }
        }

        /// <summary>
        /// ClassId of ProgramResourceMap is the return class of the two GetProgramResourceMaps
        /// operations. It must match the backbone class name exactly.
        /// </summary>
        public static class ProgramResourceMap
        {
            /// <summary>
            /// The name of the backbone class ProgramResourceMap.
            /// </summary>
            public const string ClassId = "RP_PROGRAMRESMAP";

            /// <summary>
            /// The data templates available for the <see cref="ClassId"/>.
            /// </summary>
            public static class DataTemplates
            {
                public static string ProgramResourceMap = "ProgramResourceMapTemplate";
            }
        }

        /// <summary>
        /// The Appointment class name is kept here, but no operation in IResourcePlanningService
        /// refers to it.
        /// </summary>
        public static class Appointment
        {
            /// <summary>
            /// The name of the backbone class Appointment.
            /// </summary>
            public const string ClassId = "AGENDA_AFSPRAAK";
        }

        /// <summary>
        /// Contract ClassId marks the contractId parameters of the schedule group and add
        /// operations, and the return of GetMyContracts.
        /// </summary>
        public static class Contract
        {
            /// <summary>
            /// The name of the backbone class Contract.
            /// </summary>
            public const string ClassId = "STAFF_CONTRACT";
        }

        /// <summary>
        /// Physician ClassId marks every physicianId parameter and the return of
        /// GetMyPhysiciansWithSpecialismForViewingPrograms.
        /// </summary>
        public static class Physician
        {
            /// <summary>
            /// The name of the backbone class Physician.
            /// </summary>
            public const string ClassId = "CSZISLIB_ARTS";
        }

        /// <summary>
        /// Program ClassId is both the return class of the add and update operations and the
        /// parameter class of update and delete. A non-client activity is addressed as a Program.
        /// </summary>
        public static class Program
        {
            /// <summary>
            /// The name of the backbone class Program.
            /// </summary>
            public const string ClassId = "RP_PROGRAM";
        }

        /// <summary>
        /// ProgramBlueprint ClassId marks the blueprint returned by
        /// GetMyAvailableNonClientActivityBlueprintsToPlan and passed back to the add operations.
        /// The same reference flows out and back in.
        /// </summary>
        public static class ProgramBlueprint
        {
            /// <summary>
            /// The name of the backbone class ProgramBlueprint.
            /// </summary>
            public const string ClassId = "RP_PROGRAMBLUEPRINT";
        }

        /// <summary>
        /// ScheduleGroup ClassId is the return of both GetMyScheduleGroups variants and the
        /// scheduleGroupId parameter of the add operations.
        /// </summary>
        public static class ScheduleGroup
        {
            /// <summary>
            /// The name of the backbone class ScheduleGroup.
            /// </summary>
            public const string ClassId = "STAFF_SCHEDULEGROUP";
        }

        /// <summary>
        /// Specialism ClassId is used for specialismId parameters. SpecialismFilter is a separate
        /// filter name and is not a class name.
        /// </summary>
        public static class Specialism
        {
            /// <summary>
            /// The name of the backbone class Specialism.
            /// </summary>
            public const string ClassId = "CSZISLIB_SPEC";

            /// <summary>
            /// The name of the filter to use for the backbone class Speciality.
            /// </summary>
            public const string SpecialismFilter = "Specialisme";
        }
    }
}
