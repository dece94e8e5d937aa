namespace LorlaLia.Measurements.Types
{
    using System;
    using System.Linq;

    /// <summary>
    /// Ensures imperial measurement text ends with an inch symbol, appending one when it is missing.
    /// </summary>
    public class ImperialFormatMassager
    {
        public ImperialFormatMassager()
        {
        }

        /// <summary>
        /// Text that already contains an inch mark is returned unchanged, so this can run more than
        /// once.
        /// </summary>
        public string MassageToGoodFormat(string imperialText)
        {
            string text = imperialText;

            text = MassageInNoInchesSymbol(text);

            return text;
        }

        private string MassageInNoInchesSymbol(string imperialText)
        {
            string inch = "\"";
            string text = imperialText;
            // Bare numbers such as 6 become 6", so the later steps can always find an inch mark.
            if (!text.Contains(inch))
            {
                return string.Format("{0}{1}", text, inch);
            }

            return text;
        }
    }
}
