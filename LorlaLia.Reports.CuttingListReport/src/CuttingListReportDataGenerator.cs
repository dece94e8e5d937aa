/*
 * Turns optimized panels and job results into the data for a cutting list report: one main-table
 * row per panel, plus a block of labelled header items. GetMainTableRows reads each panel's linked
 * input piece for its name, sizes, notes and the four edge material uids. It then calls
 * GetMaterialDescription to resolve those uids against the job's used edging materials and join
 * them into one text. GetHeaderData builds header items from the job details, the client and the
 * usage statistics. Sizes in both parts go through the injected measurement converter, and the two
 * public methods share no state beyond it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmbeddedData;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;


namespace LorlaLia.Reports.CuttingListReport
{

    /// <summary>
    /// Stateless apart from the converter, so one instance can build rows and headers for any
    /// number of jobs.
    /// </summary>
    public class CuttingListReportDataGenerator : ICuttingListReportDataGenerator
    {
        /// <summary>
        /// Formats base measures as display text, both for the four row sizes and for the cut
        /// length in the header.
        /// </summary>
        private readonly IConvertMeasurementToText _convertMeasurementToText;

        public CuttingListReportDataGenerator(IConvertMeasurementToText convertMeasurementToText)
        {
            _convertMeasurementToText = convertMeasurementToText;
        }

        /// <summary>
        /// Rows are added in the order the panels are enumerated, so an empty sequence gives an
        /// empty collection. A panel with no input piece still gets a row, built from null texts
        /// and the embedded fallback sizes.
        /// </summary>
        public AggregatedCuttingListReportRowItemCollection GetMainTableRows(IEnumerable<IOptimizedPanel> jobOptimizedInputItems, IProcessedJobResultsHolder processedJobResultsHolder)
        {
            var tableContent = new AggregatedCuttingListReportRowItemCollection();

            foreach (var panel in jobOptimizedInputItems)
            {
                var optimizedPanel = panel;
                // Only the name stays nullable. Width, length and cut sizes each fall back to
                // their own embedded double when the panel has no input piece.
                var optimizationInputPiece = optimizedPanel.LinkedOptimizationInputPiece;

                // The piece's Name is carried into the row's first field as it is, with no
                // fallback, so it is null when the panel has no piece.
                var inputVolume = optimizationInputPiece?.Name;

                var optimizationInputPiece2 = optimizedPanel.LinkedOptimizationInputPiece;
                var inputWidth = optimizationInputPiece2?.Width ?? BlobReader.ReadDouble(44);

                var optimizationInputPiece3 = optimizedPanel.LinkedOptimizationInputPiece;
                var inputHeight = optimizationInputPiece3?.Length ?? BlobReader.ReadDouble(52);

                var optimizationInputPiece4 = optimizedPanel.LinkedOptimizationInputPiece;
                var cutWidth = optimizationInputPiece4?.WidthBeforeEdging ?? BlobReader.ReadDouble(60);

                var optimizationInputPiece5 = optimizedPanel.LinkedOptimizationInputPiece;
                var cutHeight = optimizationInputPiece5?.LengthBeforeEdging ?? BlobReader.ReadDouble(68);

                var optimizationInputPiece7 = optimizedPanel.LinkedOptimizationInputPiece;
                // Each edge side needs a null check at two levels: the piece can be missing, and
                // so can its Edging. Either one leaves that side's uid null.
                string edgeMaterialUidL;
                if (optimizationInputPiece7 == null)
                {
                    edgeMaterialUidL = null;
                }
                else
                {
                    var edging = optimizationInputPiece7.Edging;
                    // Length1 is the L side. Length2, Width1 and Width2 below give R, T and B, and
                    // GetMaterialDescription takes them in that order.
                    edgeMaterialUidL = edging == null ? null : edging.Length1MaterialUid;
                }

                var optimizationInputPiece8 = optimizedPanel.LinkedOptimizationInputPiece;
                string edgeMaterialUidR;
                if (optimizationInputPiece8 == null)
                {
                    edgeMaterialUidR = null;
                }
                else
                {
                    var edging = optimizationInputPiece8.Edging;
                    edgeMaterialUidR = edging == null ? null : edging.Length2MaterialUid;
                }

                var optimizationInputPiece9 = optimizedPanel.LinkedOptimizationInputPiece;
                string edgeMaterialUidT;
                if (optimizationInputPiece9 == null)
                {
                    edgeMaterialUidT = null;
                }
                else
                {
                    var edging = optimizationInputPiece9.Edging;
                    edgeMaterialUidT = edging == null ? null : edging.Width1MaterialUid;
                }

                var optimizationInputPiece10 = optimizedPanel.LinkedOptimizationInputPiece;
                string edgeMaterialUidB;
                if (optimizationInputPiece10 == null)
                {
                    edgeMaterialUidB = null;
                }
                else
                {
                    var edging = optimizationInputPiece10.Edging;
                    edgeMaterialUidB = edging == null ? null : edging.Width2MaterialUid;
                }

                var optimizationInputPiece11 = optimizedPanel.LinkedOptimizationInputPiece;
                // The row's notes are the piece's Notes, and they are null when the panel has
                // no input piece.
                var inputType = optimizationInputPiece11 == null ? null : optimizationInputPiece11.Notes;

                // The edge description is resolved against the whole job's used materials for each
                // panel, not cached across rows.
                var materials = GetMaterialDescription(processedJobResultsHolder, edgeMaterialUidL,
                    edgeMaterialUidR, edgeMaterialUidT, edgeMaterialUidB);

                // The text is made from the same values that go into the row as numbers, so the
                // fallback sizes are formatted too.
                var inputWidthText = _convertMeasurementToText.ConvertBaseMeasureToString(inputWidth);
                var inputHeightText = _convertMeasurementToText.ConvertBaseMeasureToString(inputHeight);
                var cutWidthText = _convertMeasurementToText.ConvertBaseMeasureToString(cutWidth);
                var cutHeightText = _convertMeasurementToText.ConvertBaseMeasureToString(cutHeight);

                // Arguments are positional, so keeping the four uids in L, R, T, B order matters.
                // The integer read from the blob is the same for every row.
                var row = new MainTableRow(inputVolume, inputWidth, inputHeight, cutWidth, cutHeight,
                    edgeMaterialUidL, edgeMaterialUidR, edgeMaterialUidT, edgeMaterialUidB, inputType,
                    BlobReader.ReadInt32(76), materials, inputWidthText, inputHeightText, cutWidthText, cutHeightText);
                tableContent.Add(row);
            }

            return tableContent;
        }

        /// <summary>
        /// Builds a single text from four edge uids, one per side, in the fixed order L, R, T, B.
        /// </summary>
        private static String GetMaterialDescription(IProcessedJobResultsHolder processedJobResultsHolder, String edgeMaterialL, String edgeMaterialR, String edgeMaterialT, String edgeMaterialB)
        {
            var usedMaterials = processedJobResultsHolder.UsedMaterials;
            // A missing UsedMaterials or UsedEdgingMaterials list leaves the array null. Then no
            // side finds a match, and all four get the fallback string.
            var arrayO = usedMaterials?.UsedEdgingMaterials?.ToArray();

            // The first material whose UID equals the side's uid wins, so if uids repeat, later
            // entries are ignored. A null uid matches no material, because Equals is never true
            // for null.
            var edgeMaterialLObj = arrayO?.FirstOrDefault(material => material.UID.Equals(edgeMaterialL));
            var edgeMaterialRObj = arrayO?.FirstOrDefault(material => material.UID.Equals(edgeMaterialR));
            var edgeMaterialTObj = arrayO?.FirstOrDefault(material => material.UID.Equals(edgeMaterialT));
            var edgeMaterialBObj = arrayO?.FirstOrDefault(material => material.UID.Equals(edgeMaterialB));

            // Each side prefers the material Name and drops back to ShortName only when Name is
            // null or empty. A uid with no matching material gets the string at index 4 instead,
            // which is the same for all four sides.
            var edgeMaterialWithNameL = edgeMaterialLObj == null ? StringReader.ReadString(4) : String.IsNullOrEmpty(edgeMaterialLObj.Name) ? edgeMaterialLObj.ShortName : edgeMaterialLObj.Name;
            var edgeMaterialWithNameR = edgeMaterialRObj == null ? StringReader.ReadString(4) : String.IsNullOrEmpty(edgeMaterialRObj.Name) ? edgeMaterialRObj.ShortName : edgeMaterialRObj.Name;
            var edgeMaterialWithNameT = edgeMaterialTObj == null ? StringReader.ReadString(4) : String.IsNullOrEmpty(edgeMaterialTObj.Name) ? edgeMaterialTObj.ShortName : edgeMaterialTObj.Name;
            var edgeMaterialWithNameB = edgeMaterialBObj == null ? StringReader.ReadString(4) : String.IsNullOrEmpty(edgeMaterialBObj.Name) ? edgeMaterialBObj.ShortName : edgeMaterialBObj.Name;

            // The same separator string sits between each pair of sides. For names A, B, C and D
            // with separator s, the result is AsBsCsD.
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

        /// <summary>
        /// Each header item pairs a resource label with a value from the job or the results. A
        /// missing Details or Client object gives null values instead of throwing.
        /// </summary>
        public HeaderData GetHeaderData(IJob job, IProcessedJobResultsHolder processedJobResultsHolder)
        {
            var title = Resources.CuttingList;
            // The Separator resource is appended to every label below.
            var tableRowWidth = Resources.Separator;

            // Every label has the same separator appended, so the labels read alike.
            var jobLabel = String.Concat(Resources.JobReference, tableRowWidth);
            var headerItemJob = new ReportHeaderItem(jobLabel, job.Details?.Reference);

            var panelCountLabel = String.Concat(Resources.JobPieces, tableRowWidth);
            // The piece and sheet counts become null strings, not "0", when UsageStatistics is
            // missing, so the header shows no value rather than a zero count.
            var headerItemPanelCount = new ReportHeaderItem(panelCountLabel, processedJobResultsHolder.UsageStatistics?.NumberOfPlacedPieces.ToString());

            var clientLabel = String.Concat(Resources.ClientName, tableRowWidth);
            var headerItemClient = new ReportHeaderItem(clientLabel, job.Client?.Name);

            var sheetCountLabel = String.Concat(Resources.TotalSheets, tableRowWidth);
            var headerItemSheetCount = new ReportHeaderItem(sheetCountLabel, processedJobResultsHolder.UsageStatistics?.SheetsTotal.ToString());

            var customerLabel = String.Concat(Resources.CellNo, tableRowWidth);
            var headerItemCustomer = new ReportHeaderItem(customerLabel, job.Client?.Cell);

            var efficiencyLabel = String.Concat(Resources.JobWastage, tableRowWidth);
            // When UsageStatistics is missing, the scaled wastage is a null nullable.
            // String.Format renders a null argument as empty text, so the item shows only the
            // format's literal text.
            var efficiencyFormat = StringReader.ReadString(10);
            var headerItemEfficiency = new ReportHeaderItem(efficiencyLabel,
                String.Format(efficiencyFormat, processedJobResultsHolder.UsageStatistics?.SheetWastagePercentage * BlobReader.ReadInt32(112)));

            var telephoneLabel = String.Concat(Resources.PhoneNumber, tableRowWidth);
            var headerItemTelephone = new ReportHeaderItem(telephoneLabel, job.Client?.Phone);

            var dimensionsLabel = String.Concat(Resources.JobCutLength, tableRowWidth);
            var headerItemDimensions = new ReportHeaderItem(dimensionsLabel,
                _convertMeasurementToText.ConvertBaseMeasureToString(processedJobResultsHolder.UsageStatistics?.CutLength ?? BlobReader.ReadDouble(116)));

            var addressLabel = String.Concat(Resources.Address, tableRowWidth);
            var headerItemAddress = new ReportHeaderItem(addressLabel, job.Client?.Address);

            var productionDateLabel = String.Concat(Resources.DateRequired, tableRowWidth);
            // ToShortDateString uses the current culture, so the date text changes with the
            // machine's regional settings.
            var headerItemProductionDate = new ReportHeaderItem(productionDateLabel, job.Details?.DateRequired.ToShortDateString());

            // HeaderData takes its items by position, so this order decides where each label and
            // value lands.
            return new HeaderData(title, headerItemJob, headerItemPanelCount, headerItemClient, headerItemSheetCount, headerItemCustomer,
                headerItemEfficiency, headerItemTelephone, headerItemDimensions, headerItemAddress, headerItemProductionDate);
        }
    }
}
