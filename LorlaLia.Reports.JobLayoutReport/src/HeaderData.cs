/*
 * Holds the text of one job layout report header as fifteen string values, all fixed when the
 * object is built. Counts, lengths, wastage and dates arrive already turned into text, so this
 * class does no formatting or parsing of its own.
 */
namespace LorlaLia.Reports.JobLayoutReport
{
    public class HeaderData
    {
        /// <summary>
        /// Every argument is a string and they are bound by position only, so two swapped arguments
        /// still compile and put the wrong figure under the wrong label. No value is checked, so
        /// null or empty text is stored as given.
        /// </summary>
        public HeaderData(string layoutName, string jobReference, string clientName, string dateRequired, string occurrences, string sheets, string phoneNumber, string piecesCount, string panelsCount, string faxNumber, string wastage, string jobWastage, string cellphoneNumber, string sheetCutLength, string jobCutLength)
        {
            LayoutName = layoutName;
            JobReference = jobReference;
            ClientName = clientName;
            DateRequired = dateRequired;
            Occurrences = occurrences;
            Sheets = sheets;
            PhoneNumber = phoneNumber;
            PiecesCount = piecesCount;
            PanelsCount = panelsCount;
            FaxNumber = faxNumber;
            Wastage = wastage;
            JobWastage = jobWastage;
            CellphoneNumber = cellphoneNumber;
            SheetCutLength = sheetCutLength;
            JobCutLength = jobCutLength;
        }

        /// <summary>
        /// Every setter is private and only the constructor assigns them, so outside code cannot
        /// change a header after it is created.
        /// </summary>
        public string LayoutName { get; private set; }

        public string JobReference { get; private set; }

        public string ClientName { get; private set; }

        public string DateRequired { get; private set; }

        public string Occurrences { get; private set; }

        public string Sheets { get; private set; }

        public string PhoneNumber { get; private set; }

        public string PiecesCount { get; private set; }

        public string PanelsCount { get; private set; }

        public string FaxNumber { get; private set; }

        public string Wastage { get; private set; }

        public string JobWastage { get; private set; }

        public string CellphoneNumber { get; private set; }

        /// <summary>
        /// SheetCutLength and JobCutLength are two separate arguments, so the sheet-level and
        /// job-level cut lengths are each supplied ready-made rather than worked out here.
        /// </summary>
        public string SheetCutLength { get; private set; }

        public string JobCutLength { get; private set; }
    }
}
