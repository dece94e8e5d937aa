/*
 * Builds the list of printable job reports. Each entry pairs a display title, a report or label
 * category, a report object fed with the job and optimiser results, and a batch-print flag from
 * settings. One shared instance is reached through Instance(). GetAvailableReports first gathers
 * every unique optimised layout of every used sheet material, then computes the cost summary and
 * subtotal once. It passes these shared inputs to each report in a fixed order, and the returned
 * collection keeps that order.
 */
#region

using System.Collections.Generic;
using LorlaLia.Enums;
using LorlaLia.Reporting.Reports;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using LorlaLiaSettings;
using Optimize;
using LorlaLia.Properties;
using System.Collections.ObjectModel;

#endregion

namespace LorlaLia.Classes
{
    public class ReportCategories
    {
        private ReportCategories()
        {
        }

        /// <summary>
        /// These titles are read once from Resources when the class is initialised, so they reflect
        /// the resource culture at that moment.
        /// </summary>
        public static string REPORT_CURRENT_VIEW = Resources.CurrentLayout;
        /// <summary>
        /// Joins two resource strings with a single space: the current-layout title followed by the
        /// with-names suffix.
        /// </summary>
        public static string REPORT_CURRENT_VIEW_WITH_NAMES = Resources.CurrentLayout + " " + Resources.WithNames;
        public static string REPORT_ENTIRE_JOB_WITH_SYMBOLS = Resources.JobLayout;
        public static string REPORT_JOB_INVOICE = Resources.JobInvoice;
        public static string REPORT_JOB_QUOTE = Resources.JobQuote;
        public static string REPORT_JOB_SUMMARY = Resources.JobSummary;
        public static string REPORT_JOB_INPUT_ITEM_LIST = Resources.InputItemList;
        public static string REPORT_JOB_LABELS_PER_PIECE = Resources.PieceLabelsPerSheet;
        public static string REPORT_JOB_LABELS_PER_PIECE_WITH_VISUAL_EDGING = Resources.PieceLabelsPerSheetWithVisualEdging;
        public static string REPORT_JOB_LABELS_PER_PIECE_LAYOUT2 = Resources.PieceLabelsPerSheetLayout2;
        public static string REPORT_JOB_CUTTINGLIST = Resources.CuttingList;

        
        /// <summary>
        /// Created eagerly with the type. The private constructor leaves Instance() as the only way
        /// to get an object.
        /// </summary>
        private static ReportCategories _Instance = new ReportCategories();

        public static ReportCategories Instance()
        {
            return _Instance;
        }

        /// <summary>
        /// This routine builds a list of the reports than can be printed and their respective print settings
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ReportType> GetAvailableReports(IJob JobContext, OptimizeController OptimizeControllerContext )
        {
            var returnList = new ObservableCollection<ReportType>();
            // One flat list of layouts, ordered by UsedSheetMaterials and then by each material's
            // unique layouts. Every layout-based report below receives this same list.
            var optimizeResults = new List<OptimizedSheet>();

            //Get the choosen layout that should be drawn
            foreach (var itemSheet in JobContext.UsedSheetMaterials)
            {
                // Results are looked up by each sheet material's UID, so every used material must
                // have an entry in OptimizerResults.
                foreach (var layout in OptimizeControllerContext.OptimizerResults[itemSheet.UID].OptimizedUniqueLayouts)
                {
                    optimizeResults.Add(layout);
                }
            }

            // The zero is only an initial value; GenerateSummarizedResults replaces it through its
            // out parameter.
            var subtotal = new decimal(0);
            // The summary and subtotal are computed once and shared by the invoice and quote
            // entries.
            ObservableCollection<OptimizeResultsSummaryItem> resultsSummary = OptimizeResultsSummary.GenerateSummarizedResults(OptimizeControllerContext, JobContext, out subtotal);


            // The current-layout report also receives the job's CurrentLayout. It uses the same
            // BatchPrintJobLayout setting as the entire-job entry on the next line.
            returnList.Add(new ReportType(REPORT_CURRENT_VIEW, ReportCategory.Report, new CurrentLayout(JobContext, JobContext.CurrentLayout, OptimizeControllerContext, optimizeResults), LorlaLiaSettings.Settings.BatchPrintJobLayout));
            returnList.Add(new ReportType(REPORT_ENTIRE_JOB_WITH_SYMBOLS, ReportCategory.Report, new EntireJobLayout(JobContext, optimizeResults, OptimizeControllerContext), LorlaLiaSettings.Settings.BatchPrintJobLayout));
            returnList.Add(new ReportType(REPORT_JOB_INPUT_ITEM_LIST, ReportCategory.Report, new InputPieces(JobContext, optimizeResults, OptimizeControllerContext), LorlaLiaSettings.Settings.BatchPrintInputItemList));
            returnList.Add(new ReportType(REPORT_JOB_LABELS_PER_PIECE, ReportCategory.Label, new PieceLabelsPerSheet(JobContext, optimizeResults, OptimizeControllerContext), LorlaLiaSettings.Settings.BatchPrintPieceLabelsPerSheet));
            returnList.Add(new ReportType(REPORT_JOB_LABELS_PER_PIECE_LAYOUT2, ReportCategory.Label, 
                new PieceLabelsPerSheetLayout2(JobContext, optimizeResults, OptimizeControllerContext), LorlaLiaSettings.Settings.BatchPrintPieceLabelsPerSheetLayout2));
            returnList.Add(new ReportType(REPORT_JOB_LABELS_PER_PIECE_WITH_VISUAL_EDGING, ReportCategory.Label, new PieceLabelsPerSheetVisualEdging(JobContext, optimizeResults, OptimizeControllerContext), LorlaLiaSettings.Settings.BatchPrintPieceLabelsPerSheetVisualEdging));
            returnList.Add(new ReportType(REPORT_JOB_CUTTINGLIST, ReportCategory.Report, new CuttingList(JobContext, optimizeResults, OptimizeControllerContext), LorlaLiaSettings.Settings.BatchPrintCuttingList));
            // The invoice and the quote are built from the cost summary and subtotal rather than
            // from the layout list.
            returnList.Add(new ReportType(REPORT_JOB_INVOICE, ReportCategory.Report, new JobInvoice(resultsSummary, JobContext, subtotal), LorlaLiaSettings.Settings.BatchPrintJobInvoice));
            returnList.Add(new ReportType(REPORT_JOB_QUOTE, ReportCategory.Report, new JobQuote(resultsSummary, JobContext, subtotal), LorlaLiaSettings.Settings.BatchPrintJobQuote));
            returnList.Add(new ReportType(REPORT_JOB_SUMMARY, ReportCategory.Report, new JobSummary(JobContext, optimizeResults, OptimizeControllerContext), LorlaLiaSettings.Settings.BatchPrintJobSummary));
            return returnList;
        }
    }
}
