/*
 * Maps question type names to fixed ten-character, zero-padded digit strings held as string
 * constants, so type identifiers are compared as strings rather than numbers. Being const, each
 * value is compiled into the calling code, so changing one means rebuilding every caller. All 31
 * values are distinct, but the declaration order does not follow them: WORKFLOW ("…51") comes
 * before CODEDDETERMINATION ("…50").
 */
namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
	public static class QuestionTypesRegistry
	{
		/// <summary>
		/// The leading zeros are part of each value, so "1" or a value of another length would not
		/// equal MEMO in a string comparison.
		/// </summary>
		public const string MEMO = "0000000001";
		public const string DATE = "0000000006";
		public const string TIME = "0000000010";

		public const string CHECK = "0000000004";
		public const string TRACKBAR = "0000000005";
		public const string SELECTIONIMAGE = "0000000011";
		public const string LOGICLOOKUPHOLDER = "0000000012";
		public const string THREESTATE = "0000000013";
		public const string THREESTATETEXT = "0000000014";
		public const string NUMERIC = "0000000017";
		public const string DRAWING = "0000000019";
		public const string RADIO = "0000000002";
		public const string CHECKBOXLIST = "0000000007";
		public const string DROPDOWN = "0000000003";
		public const string FUNCTIONALITY = "0000000009";
		public const string OBJECTFIELD = "0000000021";
		public const string MEASUREMENT = "0000000022";
		public const string MULTISELECTDROPDOWN = "0000000026";
		public const string RTFMEMO = "0000000028";
		public const string ORDER = "0000000029";
		public const string MULTIANSWERSET = "0000000031";
		public const string RTFEDITMEMO = "0000000033";
		public const string INTEGRATEDANSWERSET = "0000000035"; 
		public const string CONTROLBASEDMEASUREMENT = "0000000044";
		public const string PREFILLEDMEASUREMENT = "0000000046";
		public const string ORDERFUNCTIONALITY = "0000000047";
		public const string FAMILYTREE = "0000000049";
		public const string WORKFLOW = "0000000051";
		public const string CODEDDETERMINATION = "0000000050";
		public const string SERVICESIDEMEASUREMENT = "0000000053";
		public const string RISKRESULT = "0000000054";
	}
}
