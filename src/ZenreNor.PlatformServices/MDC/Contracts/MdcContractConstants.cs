/*
 * Holds class id strings that the MDC service contract passes to HiXClassId attributes, marking
 * which kind of object a parameter or return value refers to.
 */
namespace ZenreNor.PlatformServices.MDC.Contracts;

/// <summary>
/// Each member is const, so callers compile in its value; changing one means rebuilding them.
/// </summary>
public static class MdcContractConstants
{
    public const string PatientClassId = "PATIENT_PATIENT";

    public const string MdcRegistrationClassId = "MDC_REGISTRATION";
    
    public const string MdcDefinitionClassId = "MDC_DEFINITION";
    
    public const string LocationClassId = "CSZISLIB_LOCCODE";
    
    public const string MdcRegistrationsFilterDataClassId = "MDC_PATFILTERINPUT";

    public const string AnswerSetClassId = "VRLIJST_LSTOPSLG";

    public const string MdcAnswerSetClassId = "MDC_ANSWERSET";
    
    public const string MdcAnswerSetCategoryClassId = "MDC_ANSWERSETCAT";
}
