/*
 * Defines string identifiers for control kinds as public constants, each a ten-digit decimal
 * number padded with leading zeros.
 */
namespace ZenreNor.Mobile.Modules.DDR
{
    /// <summary>
    /// The class holds only const strings, and C# compiles const values into every place that
    /// references them, so any code using a constant must be rebuilt if its value changes.
    /// </summary>
    public class ControlTypes
    {
        /// <summary>
        /// Because the values are strings, "1" and "0000000001" are not equal; any comparison
        /// against these constants needs the full zero-padded form.
        /// </summary>
        public const string Memo = "0000000001";

        public const string RadioGroup = "0000000002";

        public const string ChoiceList = "0000000003";

        public const string CheckBox = "0000000004";

        public const string Slider = "0000000005";

        public const string Date = "0000000006";

        public const string Checklist = "0000000007";

        public const string Image = "0000000008";

        public const string Functionality = "0000000009";

        public const string Time = "0000000010";

        public const string SelectionImage = "0000000011";

        public const string LogicChoiceList = "0000000012";

        public const string ThreeState = "0000000013";

        public const string ThreeStateWithText = "0000000014";

        public const string DockedForm = "0000000015";

        public const string ObjectData = "0000000016";

        public const string Numeric = "0000000017";

        public const string CodeList = "0000000018";

        public const string Drawing = "0000000019";

        public const string Calculate = "0000000020";

        public const string ObjectField = "0000000021";

        public const string Measurement = "0000000022";

        public const string Dcr = "0000000023";

        public const string MultiMediaDrawing = "0000000024";

        public const string SpeechMemo = "0000000025";

        public const string MultipleChoiceList = "0000000026";

        /// <summary>
        /// The sequence skips 0000000027, so RtfMemo follows MultipleChoiceList with 0000000028.
        /// </summary>
        public const string RtfMemo = "0000000028";

        public const string Order = "0000000029";

        public const string Lab = "0000000030";

        public const string MultiAnserSet = "0000000031";

        public const string MultipleSelectionImage = "0000000032";

        public const string RtfInput = "0000000033";

        public const string ScoreSelectionImage = "0000000034";

        public const string IntegratedAnswerSet = "0000000035";

        public const string LogicMultipleChoiceList = "0000000036";

        public const string DcrMultiRegistration = "0000000037";

        public const string DbcTimeRegistration = "0000000038";

        public const string Dictation = "0000000039";

        public const string DcrLight = "0000000040";

        public const string MultiFunctionality = "0000000041";

        public const string Acts = "0000000042";

        public const string DrawingSet = "0000000043";

        public const string MeasurementControlBased = "0000000044";

        public const string Triage = "0000000045";

        public const string PrefilledMeasurement = "0000000046";

        public const string OrderFunctionality = "0000000047";

        /// <summary>
        /// 0000000048 and 0000000049 are not assigned between OrderFunctionality and
        /// CodedDetermination.
        /// </summary>
        public const string CodedDetermination = "0000000050";

        public const string Workflow = "0000000051";

        /// <summary>
        /// 0000000052 is also unassigned, so the highest value, 0000000053, differs from the number
        /// of constants, which is 49.
        /// </summary>
        public const string ServiceSideMeasurement = "0000000053";
    }
}
