using LorlaLia.Languages.Properties;

namespace LorlaLia.Reports.LabelSimplifiedReport
{
    /// <summary>
    /// The captions of the label's rows: the words come from the program's texts, the edge letters
    /// name the sides as the label prints them (X the length, Y the width; A the first, B the second).
    /// </summary>
    internal static class Headers
    {
        public const string Colon = ":";
        public const string X = "X";
        public const string Y = "Y";
        public const string A = "A";
        public const string B = "B";

        public static string Edge { get { return Resources.Edge; } }
        public static string Length { get { return Resources.Length; } }
        public static string Width { get { return Resources.Width; } }
        public static string Job { get { return Resources.Job; } }
        public static string Name { get { return Resources.Name; } }
        public static string Reference { get { return Resources.Reference; } }
        public static string Customer { get { return Resources.Customer; } }
        public static string NoBarcode { get { return Resources.OnlyAvailableInPro; } }
        public static string Sheet { get { return Resources.Sheet; } }
        public static string Of { get { return Resources.of; } }
        public static string Panel { get { return Resources.Panel; } }
    }
}
