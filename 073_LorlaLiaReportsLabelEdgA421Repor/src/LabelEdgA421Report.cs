using System;

using LorlaLia.Languages;
using LorlaLia.Report.Interfaces;
using System.ComponentModel.Composition;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Reports.LabelEdgA421Report
{
    /// <summary>
    /// Discovered through MEF as an IReportType; the importing constructor supplies its
    /// IReportDetails, so the class needs no registration of its own.
    /// </summary>
    [Export(typeof(IReportType))]
    public class LabelEdgA421Report : IReportType
    {
        private IConvertMeasurementToText convertToText;

        [ImportingConstructor]
        public LabelEdgA421Report(IReportDetails reportDetails)
        {
            Report = new LabelEdgA421(
                reportDetails.Jobs,
                reportDetails.CustomerInformation,
                reportDetails.SubString1,
                reportDetails.SubString2,
                reportDetails.SubString3,
                reportDetails.SubString4,
                reportDetails.SubString5,
                reportDetails.SubString6,
                reportDetails.SubString7,
                reportDetails.SubString8,
                reportDetails.SubString9,
                reportDetails.ConvertMeasurementToText,
                reportDetails.MachineNumber,
                reportDetails.DateTime);

            Category = ReportCategory.Job;

            // Kept so Name can convert the label size each time it is read, following the current
            // unit setting.
            convertToText = reportDetails.ConvertMeasurementToText;
        }

        public string Name
        {
            get
            {
                // The array is sized exactly for thirteen pieces; adding a piece means growing it,
                // or the assignment throws IndexOutOfRangeException.
                var strings = new string[13];
                strings[0] = Strings.menumax_00d3763a04843add0cff031ec2116b85_BomaxpOsiCab;
                strings[1] = Strings.Reportmax_21fb5c7dc61a1ab877375cf1a1c1c37a_NHvalOlNX;
                strings[2] = Strings.Reportmax_3abdee6daf2af94f876ff6c58be792dd_EEreqLAPD;
                strings[3] = Strings.menumax_550a27fd80c3c0645e040224cb824fdc_oFhrnVyIT;
                strings[4] = Strings.Reportmax_60e57e9b4e662d18994463c14b515ff5_eZjwObnOV;
                strings[5] = Strings.Reportmax_6ff464392506d1b29e58f3c6085ddb18_5GrPhhebD;
                strings[6] = Strings.Reportmax_79c1646ba2d24c74440e9b2b859cbbfa_RsOSlBM2L;
                strings[7] = Strings.Reportmax_7f55b2787ab6313fd986adfb847865f3_brPZ1wKIW;
                // The label width of 63.5 goes through the user's measurement converter, so it
                // shows in their chosen units rather than fixed text.
                strings[8] = convertToText.ConvertMeasurement(63.5);
                strings[9] = Strings.Reportmax_7f55b2787ab6313fd986adfb847865f3_brPZ1wKIW;
                strings[10] = Strings.Reportmax_00a467341b7352765a578a90ed452a6f_wInLab;
                strings[11] = Strings.Reportmax_7f55b2787ab6313fd986adfb847865f3_brPZ1wKIW;
                // The label height of 38.1 is converted the same way as the width and must stay
                // the last element so the name ends with it.
                strings[12] = convertToText.ConvertMeasurement(38.1);
                return
                    String.Concat(
                        strings);
            }
        }

        public string TrackingName
        {
            get { return Strings.Report_a421Label;}
        }

        public bool IsAvailable
        {
            get
            {
                // Always available, with no dependence on the job or machine.
                return true;
            }
        }

        public int Copies { get; set; }
 
        public ReportCategory Category { get; private set; }

        public IReport Report { get; private set; }
    }
}
