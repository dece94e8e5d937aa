using System;
using System.Collections.Generic;
using System.Linq;
using EmbeddedData;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;


namespace LorlaLia.Reports.CuttingListReport
{

    public class CuttingListReportDataGenerator : ICuttingListReportDataGenerator
    {
        private readonly IConvertMeasurementToText _convertMeasurementToText;

        public CuttingListReportDataGenerator(IConvertMeasurementToText convertMeasurementToText)
        {
            _convertMeasurementToText = convertMeasurementToText;
        }

        /// <summary>
        /// Yields one row per panel, in the order of the input sequence. An empty sequence returns
        /// an empty collection, and a null holder fails only once the first row is built.
        /// </summary>
        public AggregatedCuttingListReportRowItemCollection GetMainTableRows(IEnumerable<IOptimizedPanel> jobOptimizedInputItems, IProcessedJobResultsHolder processedJobResultsHolder)
        {
            var tableContent = new AggregatedCuttingListReportRowItemCollection();

            foreach (var panel in jobOptimizedInputItems)
            {
                var optimizedPanel = panel;
                // Only the volume stays nullable. Width, height and cut sizes each fall back to
                // their own embedded double when the panel has no input piece.
                var optimizationInputPiece = optimizedPanel.GetOptimizedInputPiece();

                var inputVolume = optimizationInputPiece?.InputVolume;

                // GetOptimizedInputPiece is called again for every field and each result is
                // null-checked on its own. Merging these calls is only equivalent if the method
                // returns the same piece each time.
                var optimizationInputPiece2 = optimizedPanel.GetOptimizedInputPiece();
                var inputWidth = optimizationInputPiece2?.Width ?? BlobReader.ReadDouble(44);

                var optimizationInputPiece3 = optimizedPanel.GetOptimizedInputPiece();
                var inputHeight = optimizationInputPiece3?.Height ?? BlobReader.ReadDouble(52);

                var optimizationInputPiece4 = optimizedPanel.GetOptimizedInputPiece();
                var cutWidth = optimizationInputPiece4?.CutWidth ?? BlobReader.ReadDouble(60);

                var optimizationInputPiece5 = optimizedPanel.GetOptimizedInputPiece();
                var cutHeight = optimizationInputPiece5?.CutHeight ?? BlobReader.ReadDouble(68);

                var optimizationInputPiece7 = optimizedPanel.GetOptimizedInputPiece();
                // A missing piece and a piece without Edging both give a null uid for this side.
                // GetMaterialDescription then treats the side as unmatched.
                string edgeMaterialUidL;
                if (optimizationInputPiece7 == null)
                {
                    edgeMaterialUidL = null;
                }
                else
                {
                    var edging = optimizationInputPiece7.Edging;
                    edgeMaterialUidL = edging == null ? null : edging.EdgeMaterialUidL;
                }

                var optimizationInputPiece8 = optimizedPanel.GetOptimizedInputPiece();
                string edgeMaterialUidR;
                if (optimizationInputPiece8 == null)
                {
                    edgeMaterialUidR = null;
                }
                else
                {
                    var edging = optimizationInputPiece8.Edging;
                    edgeMaterialUidR = edging == null ? null : edging.EdgeMaterialUidR;
                }

                var optimizationInputPiece9 = optimizedPanel.GetOptimizedInputPiece();
                string edgeMaterialUidT;
                if (optimizationInputPiece9 == null)
                {
                    edgeMaterialUidT = null;
                }
                else
                {
                    var edging = optimizationInputPiece9.Edging;
                    edgeMaterialUidT = edging == null ? null : edging.EdgeMaterialUidT;
                }

                var optimizationInputPiece10 = optimizedPanel.GetOptimizedInputPiece();
                string edgeMaterialUidB;
                if (optimizationInputPiece10 == null)
                {
                    edgeMaterialUidB = null;
                }
                else
                {
                    var edging = optimizationInputPiece10.Edging;
                    edgeMaterialUidB = edging == null ? null : edging.EdgeMaterialUidB;
                }

                var optimizationInputPiece11 = optimizedPanel.GetOptimizedInputPiece();
                // The row's input type is the piece's UserUID, and it is null when the panel has
                // no input piece.
                var inputType = optimizationInputPiece11 == null ? null : optimizationInputPiece11.UserUID;

                var materials = GetMaterialDescription(processedJobResultsHolder, edgeMaterialUidL,
                    edgeMaterialUidR, edgeMaterialUidT, edgeMaterialUidB);

                // The text columns are formatted from the values after fallback, so a panel
                // without an input piece still shows formatted fallback sizes.
                var inputWidthText = _convertMeasurementToText.ToFormattedMeasurementText(inputWidth);
                var inputHeightText = _convertMeasurementToText.ToFormattedMeasurementText(inputHeight);
                var cutWidthText = _convertMeasurementToText.ToFormattedMeasurementText(cutWidth);
                var cutHeightText = _convertMeasurementToText.ToFormattedMeasurementText(cutHeight);

                // The argument order must match the MainTableRow constructor exactly. Every row
                // gets the same embedded int from offset 76, so it does not vary per panel.
                var row = new MainTableRow(inputVolume, inputWidth, inputHeight, cutWidth, cutHeight,
                    edgeMaterialUidL, edgeMaterialUidR, edgeMaterialUidT, edgeMaterialUidB, inputType,
                    BlobReader.ReadInt32(76), materials, inputWidthText, inputHeightText, cutWidthText, cutHeightText);
                tableContent.Add(row);
            }

            return tableContent;
        }

        private static String GetMaterialDescription(IProcessedJobResultsHolder processedJobResultsHolder, String edgeMaterialL, String edgeMaterialR, String edgeMaterialT, String edgeMaterialB)
        {
            var usedMaterials = processedJobResultsHolder.GetProcessedJobUsedMaterials();
            // If the holder has no used materials or no edging list, arrayO is null and every side
            // lookup below yields null rather than throwing.
            var arrayO = usedMaterials?.GetEdgingMaterials()?.ToArray();

            // A null side uid never matches, because string Equals with a null argument returns
            // false, so that side falls through to the shared fallback text below.
            var edgeMaterialLObj = arrayO?.FirstOrDefault(material => material.Uid.Equals(edgeMaterialL));
            var edgeMaterialRObj = arrayO?.FirstOrDefault(material => material.Uid.Equals(edgeMaterialR));
            var edgeMaterialTObj = arrayO?.FirstOrDefault(material => material.Uid.Equals(edgeMaterialT));
            var edgeMaterialBObj = arrayO?.FirstOrDefault(material => material.Uid.Equals(edgeMaterialB));

            // Each side prefers the material Name and drops back to Description only when Name is
            // null or empty. A uid with no matching material gets the string at index 4 instead,
            // which is the same for all four sides.
            var edgeMaterialWithNameL = edgeMaterialLObj == null ? StringReader.ReadString(4) : String.IsNullOrEmpty(edgeMaterialLObj.Name) ? edgeMaterialLObj.Description : edgeMaterialLObj.Name;
            var edgeMaterialWithNameR = edgeMaterialRObj == null ? StringReader.ReadString(4) : String.IsNullOrEmpty(edgeMaterialRObj.Name) ? edgeMaterialRObj.Description : edgeMaterialRObj.Name;
            var edgeMaterialWithNameT = edgeMaterialTObj == null ? StringReader.ReadString(4) : String.IsNullOrEmpty(edgeMaterialTObj.Name) ? edgeMaterialTObj.Description : edgeMaterialTObj.Name;
            var edgeMaterialWithNameB = edgeMaterialBObj == null ? StringReader.ReadString(4) : String.IsNullOrEmpty(edgeMaterialBObj.Name) ? edgeMaterialBObj.Description : edgeMaterialBObj.Name;

            // The four side names always come in L, R, T, B order, with the string at index 7
            // between each pair. With names A, B, C, D and separator s, the result is "AsBsCsD".
            var materialArray = new []
            {
                edgeMaterialWithNameL,
                StringReader.ReadString(7),
                edgeMaterialWithNameR,
                StringReader.ReadString(7),
                edgeMaterialWithNameT,
                StringReader.ReadString(7),
                edgeMaterialWithNameB
            };

            return String.Join("", materialArray);
        }

        public HeaderData GetHeaderData(IJob job, IProcessedJobResultsHolder processedJobResultsHolder)
        {
            var title = JobResources.CuttingListReport_Title;
            var tableRowWidth = JobResources.CuttingListForm_RowWidth;

            // Every label has the same row-width resource appended, which keeps the header values
            // aligned. A label added without it would break the column layout.
            var jobLabel = String.Concat(JobResources.CuttingListReport_Labels_Job, tableRowWidth);
            var headerItemJob = new ReportHeaderItem(jobLabel, job.JobDetails?.Name);

            var panelCountLabel = String.Concat(JobResources.CuttingListReport_Labels_PanelCount, tableRowWidth);
            // PanelCount and SheetCount become null strings, not "0", when UsageStatistics is
            // missing, so the header shows no value rather than a zero count.
            var headerItemPanelCount = new ReportHeaderItem(panelCountLabel, processedJobResultsHolder.UsageStatistics?.PanelCount.ToString());

            var clientLabel = String.Concat(JobResources.CuttingListReport_Labels_Client, tableRowWidth);
            var headerItemClient = new ReportHeaderItem(clientLabel, job.ClientDetails?.Name);

            var sheetCountLabel = String.Concat(JobResources.CuttingListReport_Labels_SheetCount, tableRowWidth);
            var headerItemSheetCount = new ReportHeaderItem(sheetCountLabel, processedJobResultsHolder.UsageStatistics?.SheetCount.ToString());

            var customerLabel = String.Concat(JobResources.CuttingListReport_Labels_Contact, tableRowWidth);
            var headerItemCustomer = new ReportHeaderItem(customerLabel, job.ClientDetails?.ContactName);

            var efficiencyLabel = String.Concat(JobResources.CuttingListReport_Labels_Efficiency, tableRowWidth);
            var efficiencyFormat = StringReader.ReadString(10);
            var headerItemEfficiency = new ReportHeaderItem(efficiencyLabel,
                String.Format(efficiencyFormat, processedJobResultsHolder.UsageStatistics?.Efficiency * BlobReader.ReadInt32(112)));

            var telephoneLabel = String.Concat(JobResources.CuttingListReport_Labels_Telephone, tableRowWidth);
            var headerItemTelephone = new ReportHeaderItem(telephoneLabel, job.ClientDetails?.Telephone);

            var dimensionsLabel = String.Concat(JobResources.CuttingListReport_Labels_CutLength, tableRowWidth);
            var headerItemDimensions = new ReportHeaderItem(dimensionsLabel,
                _convertMeasurementToText.ToFormattedMeasurementText(processedJobResultsHolder.UsageStatistics?.TotalCutLength ?? BlobReader.ReadDouble(116)));

            var addressLabel = String.Concat(JobResources.CuttingListReport_Labels_Address, tableRowWidth);
            var headerItemAddress = new ReportHeaderItem(addressLabel, job.ClientDetails?.Address);

            var productionDateLabel = String.Concat(JobResources.CuttingListReport_Labels_ProductionDate, tableRowWidth);
            // The date uses the current culture's short date pattern, so the printed form depends
            // on the machine running the report. A missing JobDetails leaves the value null.
            var headerItemProductionDate = new ReportHeaderItem(productionDateLabel, job.JobDetails?.ProductionDate.ToShortDateString());

            return new HeaderData(title, headerItemJob, headerItemPanelCount, headerItemClient, headerItemSheetCount, headerItemCustomer,
                headerItemEfficiency, headerItemTelephone, headerItemDimensions, headerItemAddress, headerItemProductionDate);
        }
    }
}
