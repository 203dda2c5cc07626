namespace ZenreNor.PlatformServices.Radiology.Contracts
{
    /// <summary>
    ///     Contains all constants for <see cref="IRadiologyServiceAsync" />.
    /// </summary>
    public static class RadiologyContractConstants
    {
        /// <summary>
        ///     Contains constants for all displays.
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            ///     detail rad-status
            /// </summary>
            public const string RadiologyStatusTemplate = "RadiologyStatusTemplate";

            /// <summary>
            ///     detail rad-ander
            /// </summary>
            public const string RadiologyExaminationReportsTemplate = "RadiologyExaminationReportsTemplate";
            
            /// <summary>
            ///     detail rad-ander
            /// </summary>
            public const string RadiologyProcedureReportsTemplate = "RadiologyProcedureReportsTemplate";

            /// <summary>
            ///     Detail rad-ander2
            /// </summary>
            public const string RadiologyExaminationReportsTemplate2 = "RadiologyExaminationReportsTemplate2";
            
            /// <summary>
            ///     Detail rad-ander2
            /// </summary>
            public const string RadiologyProcedureReportsTemplate2 = "RadiologyProcedureReportsTemplate2";

            /// <summary>
            ///     Detail rad-ander3
            /// </summary>
            public const string RadiologyExaminationReportsTemplate3 = "RadiologyExaminationReportsTemplate3";

            /// <summary>
            ///     Detail rad-ander3
            /// </summary>
            public const string RadiologyProcedureReportsTemplate3 = "RadiologyProcedureReportsTemplate3";

            /// <summary>
            ///     Detail rad-ander4
            /// </summary>
            public const string RadiologyExaminationReportsTemplate4 = "RadiologyExaminationReportsTemplate4";

            /// <summary>
            ///     Detail rad-ander4
            /// </summary>
            public const string RadiologyProcedureReportsTemplate4 = "RadiologyProcedureReportsTemplate4";

            /// <summary>
            ///     detail fnc-ander
            /// </summary>
            public const string RadiologyProcedureReportsTemplate5 = "RadiologyProcedureReportsTemplate5";

            /// <summary>
            ///     Detail fnc-ander2
            /// </summary>
            public const string RadiologyProcedureReportsTemplate6 = "RadiologyProcedureReportsTemplate6";

            /// <summary>
            ///     details fcn-ander
            /// </summary>
            public const string RadiologyProcedureReports = "RadiologyProcedureReports";

            /// <summary>
            ///     detail rad-hand
            /// </summary>
            public const string RadiologyExaminationCompleteReportTemplate = "RadiologyExaminationCompleteReportTemplate";

            /// <summary>
            ///     detail rad-sort
            /// </summary>
            public const string RadiologyExaminationCurrentReportTemplate = "RadiologyExaminationCurrentReportTemplate";

            /// <summary>
            ///     detail rad-hand
            /// </summary>
            public const string RadiologyProcedureCompleteReportTemplate = "RadiologyProcedureCompleteReportTemplate";
            
            /// <summary>
            ///     Detail rad-hand2
            /// </summary>
            public const string RadiologyProcedureCompleteReportTemplate2 = "RadiologyProcedureCompleteReportTemplate2";
            
            /// <summary>
            ///     Detail rad-hand2
            /// </summary>
            public const string RadiologyProcedureCompleteReportTemplate3 = "RadiologyProcedureCompleteReportTemplate3";
            
            /// <summary>
            ///     Detail rad-sort
            /// </summary>
            public const string RadiologyProcedureCurrentReportTemplate = "RadiologyProcedureCurrentReportTemplate";

            /// <summary>
            ///     Detail rad-sort2
            /// </summary>
            public const string RadiologyProcedureCurrentReportTemplate2 = "RadiologyProcedureCurrentReportTemplate2";

            /// <summary>
            ///     Detail rad-sort2
            /// </summary>
            public const string RadiologyProcedureCurrentReportTemplate3 = "RadiologyProcedureCurrentReportTemplate3";

            /// <summary>
            ///     detail req-uvr
            /// </summary>
            public const string FunctionRequestTemplate_V2 = "FunctionRequestTemplate_V2";

            /// <summary>
            ///     detail ready-conc
            /// </summary>
            public const string DraftFunctionRequestTemplate4 = "DraftFunctionRequestTemplate4";

            /// <summary>
            ///     detail req-uvri-drf
            /// </summary>
            public const string DraftFunctionRequestItemTemplate = "DraftFunctionRequestItemTemplate";

            /// <summary>
            ///     detail req-uvri
            /// </summary>
            public const string FunctionRequestItemTemplate = "FunctionRequestItemTemplate";

            /// <summary>
            ///     detail req-uvri-drf
            /// </summary>
            public const string DraftFunctionRequestItemTemplate_V2 = "DraftFunctionRequestItemTemplate_V2";
        }

        /// <summary>
        ///     Contains constants for the FUNCTIE_FUNCAFD class.
        /// </summary>
        public static class FunctionDepartments
        {
            /// <summary>
            ///     Class ID for the class FUNCTIE_FUNCAFD.
            /// </summary>
            public const string ClassId = "FUNCTIE_FUNCAFD";

            /// <summary>
            ///     Abbrivation of Étendue of Functieafdelingen (Function department).
            /// </summary>
            public const string RadiologyDepartment = "FUNC000001";

            /// <summary>
            ///     Contains constants for all displays.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                ///     List functieVerr
                /// </summary>
                public const string Default = "FunctionDepartmentsTemplate";
            }

            /// <summary>
            ///     Fields on FUNCTIE_FUNCAFD.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                ///     Naam
                /// </summary>
                public const string Name = "Naam";

                /// <summary>
                ///     ID
                /// </summary>
                public const string Id = "ID";
            }
        }

        /// <summary>
        ///     Contains constants for the RONTGEN_RONTAAIH class.
        /// </summary>
        public static class FunctionRequestItem
        {
            /// <summary>
            ///     Class ID for the class RONTGEN_RONTAAIH.
            /// </summary>
            public const string ClassId = "RONTGEN_RONTAAIH";

            /// <summary>
            ///     Class ID for the class RONTGEN_ROAAIH_DFT.
            /// </summary>
            public const string DraftClassId = "RONTGEN_ROAAIH_DFT";

            /// <summary>
            ///     Fields on RONTGEN_RONTAAIH.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                ///     Vragenlijst
                /// </summary>
                public const string HistoricalQuestionnaire = "Vragenlijst";

                /// <summary>
                ///     Questionnaire
                /// </summary>
                public const string Questionnaire = "Questionnaire";

                /// <summary>
                ///     BeantwoordingVerplicht
                /// </summary>
                public const string AnswersetRequired = "BeantwoordingVerplicht";

                /// <summary>
                ///     Verrichting
                /// </summary>
                public const string Activity = "Verrichting";
            }
        }

        /// <summary>
        ///     Contains constants for the CSZISLIB_LOCATION class.
        /// </summary>
        public static class Location
        {
            /// <summary>
            ///     Class ID for the class CSZISLIB_LOCATION.
            /// </summary>
            public const string ClassId = "CSZISLIB_LOCATION";

            /// <summary>
            ///     Contains constants for all displays.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                ///     list RAD-LOCZ
                /// </summary>
                public const string Default = "RadiologyRequestCentralLocation";
            }
        }

        /// <summary>
        ///     Contains constants for the ORDERCOM_ORDER class.
        /// </summary>
        public static class Order
        {
            /// <summary>
            ///     Class ID for the class ORDERCOM_ORDER.
            /// </summary>
            public const string ClassId = "ORDERCOM_ORDER";

            /// <summary>
            ///     Class ID for the class ORDERCOM_ORDER_DFT.
            /// </summary>
            public const string DraftClassId = "ORDERCOM_ORDER_DFT";
        }

        /// <summary>
        ///     Contains constants for the RONTGEN_RONTCLAS class.
        /// </summary>
        public static class RadiologyClassification
        {
            /// <summary>
            ///     Class ID for the class RONTGEN_RONTCLAS.
            /// </summary>
            public const string ClassId = "RONTGEN_RONTCLAS";

            /// <summary>
            ///     Contains constants for all displays.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                ///     list RAD-CLAS
                /// </summary>
                public const string Default = "RadiologyRequestClassification";
            }
        }

        /// <summary>
        ///     Contains constants for the CSZISLIB_KLINPOLI class.
        /// </summary>
        public static class RadiologyClinicalStatus
        {
            /// <summary>
            ///     Class ID for the class CSZISLIB_KLINPOLI.
            /// </summary>
            public const string ClassId = "CSZISLIB_KLINPOLI";

            /// <summary>
            ///     Contains constants for all displays.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                ///     list RAD-KLST
                /// </summary>
                public const string Default = "RadiologyRequestClinicalStatusses";
            }
        }

        /// <summary>
        ///     Contains constants for the RONTGEN_RONTGEN class.
        /// </summary>
        public static class RadiologyExamination
        {
            /// <summary>
            ///     Class ID for the class RONTGEN_RONTGEN.
            /// </summary>
            public const string ClassId = "RONTGEN_RONTGEN";

            /// <summary>
            ///     Name of the OnderzoeksDatum field.
            /// </summary>
            public const string ExaminationDateField = "OnderzoeksDatum";

            /// <summary>
            ///     Name of the CompleetVerslag field.
            /// </summary>
            public const string CompleteReportField = "CompleetVerslag";
            
            /// <summary>
            ///     Name of the StatusCode field.
            /// </summary>
            public const string StatusCodeField = "StatusCode";

            /// <summary>
            ///     Name of the FunctieAfdelingId field.
            /// </summary>
            public const string FunctionDepartmentId = "FunctieAfdelingId";

            /// <summary>
            ///     Name of the HuidigeVerslagenGeautoriseerd field.
            /// </summary>
            public const string CurrentReportField = "VolledigVerslag.HuidigeVerslagenGeautoriseerd";
        }

        /// <summary>
        ///     Contains constants for the RONTGEN_RONTLOC class.
        /// </summary>
        public static class RadiologyLocation
        {
            /// <summary>
            ///     Class ID for the class RONTGEN_RONTLOC.
            /// </summary>
            public const string ClassId = "RONTGEN_RONTLOC";

            /// <summary>
            ///     Contains constants for all displays.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                ///     list RAD-LOC
                /// </summary>
                public const string Default = "RadiologyRequestLocation";

                /// <summary>
                ///     list RAD-LOC2
                /// </summary>
                public const string RadiologyRequestLocation_V2 = "RadiologyRequestLocation_V2";

                /// <summary>
                ///     list RAD-LOC3
                /// </summary>
                public const string RadiologyRequestLocation_V3 = "RadiologyRequestLocation_V3";
            }
        }

        /// <summary>
        ///     Contains constants for the ZISLIB_MOBILITEIT class.
        /// </summary>
        public static class RadiologyMobility
        {
            /// <summary>
            ///     Class ID for the class ZISLIB_MOBILITEIT.
            /// </summary>
            public const string ClassId = "ZISLIB_MOBILITEIT";

            /// <summary>
            ///     Contains constants for all displays.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                ///     list RAD-MOB
                /// </summary>
                public const string Default = "RadiologyRequestMobility";
            }
        }

        /// <summary>
        ///     Contains constants for the RONTGEN_RONTVERR class.
        /// </summary>
        public static class RadiologyProcedure
        {
            /// <summary>
            ///     Class ID for the class RONTGEN_RONTVERR.
            /// </summary>
            public const string ClassId = "RONTGEN_RONTVERR";

            /// <summary>
            ///     Name of the OnderzoekSnel field.
            /// </summary>
            public const string ExaminationField = "OnderzoekSnel";

            /// <summary>
            ///     Aanvrager
            /// </summary>
            public const string Applicant = "Aanvrager";

            /// <summary>
            ///     VERTREKTIJD
            /// </summary>
            public const string DepartureTime = "VERTREKTIJD";

            /// <summary>
            ///     ONDERZOEKNUMMER
            /// </summary>
            public const string ExaminationNumber = "ONDERZOEKNUMMER";

            /// <summary>
            ///     VOLGNR
            /// </summary>
            public const string IndexNumber = "VOLGNR";
        }

        /// <summary>
        ///     Contains constants for the RONTGEN_VERRCODE class.
        /// </summary>
        public static class RadiologyProcedureDefinition
        {
            /// <summary>
            ///     Class ID for the class RONTGEN_VERRCODE.
            /// </summary>
            public const string ClassId = "RONTGEN_VERRCODE";

            /// <summary>
            ///     Fields on RONTGEN_VERRCODE.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                ///     Omschrijving
                /// </summary>
                public const string Description = "Omschrijving";
            }
        }

        /// <summary>
        ///     Contains constants for the RONTGEN_RONTVRGR class.
        /// </summary>
        public static class RadiologyProcedureDefinitionGroup
        {
            /// <summary>
            ///     Class ID for the class RONTGEN_RONTVRGR.
            /// </summary>
            public const string ClassId = "RONTGEN_RONTVRGR";
        }

        /// <summary>
        ///     Contains constants for the RONTGEN_RONTVRSL class.
        /// </summary>
        public static class RadiologyReport
        {
            /// <summary>
            ///     Class ID for the class RONTGEN_RONTVRSL.
            /// </summary>
            public const string ClassId = "RONTGEN_RONTVRSL";

            /// <summary>
            ///     Name of the VirtueelVerslag field.
            /// </summary>
            public const string VirtualReportField = "VirtueelVerslag";
        }

        /// <summary>
        ///     Contains constants for the RONTGEN_RONTAANV class.
        /// </summary>
        public static class RadiologyRequest
        {
            /// <summary>
            ///     Class ID for the class RONTGEN_RONTAANV.
            /// </summary>
            public const string ClassId = "RONTGEN_RONTAANV";

            /// <summary>
            ///     Class ID for the class RONTGEN_ROAANV_DFT.
            /// </summary>
            public const string DraftClassId = "RONTGEN_ROAANV_DFT";

            /// <summary>
            ///     Fields on RONTGEN_RONTAANV.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                ///     ITEMS
                /// </summary>
                public const string Items = "ITEMS";

                /// <summary>
                ///     Aanvrager
                /// </summary>
                public const string Physician = "Aanvrager";

                /// <summary>
                ///     KLINISCHESTATUS
                /// </summary>
                public const string ClinicalStatus = "KLINISCHESTATUS";

                /// <summary>
                ///     LOCATIE
                /// </summary>
                public const string Location = "LOCATIE";

                /// <summary>
                ///     CLASSIFICATIE
                /// </summary>
                public const string Classification = "CLASSIFICATIE";

                /// <summary>
                ///     MOBILITEIT
                /// </summary>
                public const string Mobility = "MOBILITEIT";

                /// <summary>
                ///     KLINISCHEGEGEVENS
                /// </summary>
                public const string ClinicalData = "KLINISCHEGEGEVENS";

                /// <summary>
                ///     Indicatie
                /// </summary>
                public const string Indication = "Indicatie";

                /// <summary>
                ///     STATUSCODE
                /// </summary>
                public const string StatusCode = "STATUSCODE";

                /// <summary>
                ///     DEFINITIE
                /// </summary>
                public const string Definition = "DEFINITIE";
            }
        }

        /// <summary>
        ///     Contains constants for the RONTGEN_RONTAADF class.
        /// </summary>
        public static class RadiologyRequestDefinition
        {
            /// <summary>
            ///     Class ID for the class RONTGEN_RONTAADF.
            /// </summary>
            public const string ClassId = "RONTGEN_RONTAADF";

            /// <summary>
            ///     Contains constants for all displays.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Display template for the RONTGEN_RONTAADF request definition class. Like the
                /// other template names in this file, the value is the same string as the constant
                /// name. It is a string constant, so callers compiled against it carry the literal,
                /// and changing the value breaks them until they are rebuilt. Unlike its siblings,
                /// RadiologyRequestDefinition3 (radiologic) and RadiologyRequestDefinition_V4
                /// (functional), it has no display code recorded.
                /// </summary>
                public const string RadiologyRequestDefinition2 = "RadiologyRequestDefinition2";

                /// <summary>
                ///     Radiologic Procedure RAD-AANVR
                /// </summary>
                public const string RadiologyRequestDefinition3 = "RadiologyRequestDefinition3";

                /// <summary>
                ///     Functional procedure FNC-AANVR
                /// </summary>
                public const string RadiologyRequestDefinition_V4 = "RadiologyRequestDefinition_V4";
            }

            /// <summary>
            ///     Fields on RONTGEN_RONTAADF.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                ///     CLASSIFICATIES
                /// </summary>
                public const string Classifications = "CLASSIFICATIES";

                /// <summary>
                ///     KLINISCHESTATUSSEN
                /// </summary>
                public const string ClinicalStatusses = "KLINISCHESTATUSSEN";

                /// <summary>
                ///     LOCATIES
                /// </summary>
                public const string Locations = "LOCATIES";
            }
        }

        /// <summary>
        ///     Contains constants for the RONTGEN_ONDZSTATUS class.
        /// </summary>
        public static class RadiologyStatus
        {
            /// <summary>
            ///     Class ID for the class RONTGEN_ONDZSTATUS.
            /// </summary>
            public const string ClassId = "RONTGEN_ONDZSTATUS";

            /// <summary>
            ///     Name of the Code field.
            /// </summary>
            public const string CodeField = "Code";

            /// <summary>
            ///     Name of the Description field.
            /// </summary>
            public const string DescriptionField = "Description";
        }
    }
}
