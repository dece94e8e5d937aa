/*
 * Lets the user set a copy count per report, saves those counts as default settings, then runs
 * each report that many times through one PrintFactory and writes the combined output to a PDF
 * under the temp folder. The file is then opened with the system's default handler. The Select
 * command does all of this in order: save the counts, build the path, run the reports, stop with a
 * warning if nothing ran, write the file, open it and close the window. Cancel only closes the
 * window. The dialog and the save and print steps all read VisisbleReports, so counts edited in
 * the dialog feed both steps directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Reporting;
using Microsoft.Practices.Composite.Presentation.Commands;
using LorlaLiaDL;
using Optimize;
using LorlaLia.Enums;
using System.Diagnostics;
using System.IO;
using LorlaLia.Classes;
using LorlaLiaSettings;
using System.Windows;

namespace LorlaLia.Forms.ViewModels
{
    public class PrintBatchSelectViewModel : ViewModelBase
    {
        #region commands

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        #endregion

        #region properties for binding

        private IJob m_pJob;

        private OptimizeController m_OptController;
        private String m_sPrintHeader;

        /// <summary>
        /// Chooses which group of settings SetNoOfCopies writes; only Label and Report store
        /// anything.
        /// </summary>
        private ReportCategory m_ReportCategory;
        /// <summary>
        /// Backing list for VisisbleReports; each item carries a report object and its copy count.
        /// </summary>
        private List<ReportType> m_ReportType;

        /// <summary>
        /// Plain property with no change notification, so the view only shows the value present
        /// when it binds.
        /// </summary>
        public String PrintMessage
        {
            set { m_sPrintMessage = value; }
            get { return m_sPrintMessage; }
        }
        private String m_sPrintMessage;


        public String PrintHeader
        {
            get
            {
                return m_sPrintHeader;
            }
            private set
            {
                // Raises PropertyChanged only when the text differs, so setting the same header
                // twice raises nothing.
                if (m_sPrintHeader != value)
                {
                    m_sPrintHeader = value;
                    this.OnPropertyChanged("PrintHeader");
                }
            }
        }
      
        #endregion

        #region indexed bindings

        /// <summary>
        /// Returns the live list rather than a copy, so Copies edited through the bindings are what
        /// SetNoOfCopies saves and ExecuteSelect prints.
        /// </summary>
        public List<ReportType> VisisbleReports
        {
            get
            {
                return m_ReportType;
            }
        }

    
        #endregion

        #region command events
        /// <summary>
        /// Select and Cancel are always enabled; an empty selection is caught inside ExecuteSelect
        /// instead.
        /// </summary>
        private bool CanSelect(object obj)
        {
            return true;
        }

        private bool CanCancel(object obj)
        {
            return true;
        }

        private bool CanPrint(object obj)
        {
            return true;
        }


        /// <summary>
        /// Copies each report's count into its matching setting. Every report name looked up for
        /// the category must be in VisisbleReports, because FirstOrDefault returns null for a
        /// missing name and reading Copies then throws.
        /// </summary>
        private void SetNoOfCopies(ReportCategory category)
        {
            switch (category)
            {
                case ReportCategory.Label:
                    Settings.BatchPrintPieceLabelsPerSheet
                        = VisisbleReports.Where(x => x.Name == ReportCategories.REPORT_JOB_LABELS_PER_PIECE).FirstOrDefault().Copies;

                    Settings.BatchPrintPieceLabelsPerSheetVisualEdging = VisisbleReports.Where(x => x.Name == ReportCategories.REPORT_JOB_LABELS_PER_PIECE_WITH_VISUAL_EDGING).FirstOrDefault().Copies;

                    Settings.BatchPrintPieceLabelsPerSheetLayout2 = VisisbleReports.Where(x => x.Name == ReportCategories.REPORT_JOB_LABELS_PER_PIECE_LAYOUT2).FirstOrDefault().Copies;

                    break;

                case ReportCategory.Report:
                    Settings.BatchPrintCuttingList =
                        VisisbleReports.Where(x => x.Name == ReportCategories.REPORT_JOB_CUTTINGLIST).FirstOrDefault().Copies;

                    Settings.BatchPrintJobInvoice =
                        VisisbleReports.Where(x => x.Name == ReportCategories.REPORT_JOB_INVOICE).FirstOrDefault().Copies;

                    Settings.BatchPrintJobQuote =
                        VisisbleReports.Where(x => x.Name == ReportCategories.REPORT_JOB_QUOTE).FirstOrDefault().Copies;

                    Settings.BatchPrintJobSummary =
                        VisisbleReports.Where(x => x.Name == ReportCategories.REPORT_JOB_SUMMARY).FirstOrDefault().Copies;

                    Settings.BatchPrintCurrentLayout =
                        VisisbleReports.Where(x => x.Name == ReportCategories.REPORT_CURRENT_VIEW).FirstOrDefault().Copies;

                    Settings.BatchPrintJobLayout =
                        VisisbleReports.Where(x => x.Name == ReportCategories.REPORT_ENTIRE_JOB_WITH_SYMBOLS).FirstOrDefault().Copies;

                    Settings.BatchPrintInputItemList =
                        VisisbleReports.Where(x => x.Name == ReportCategories.REPORT_JOB_INPUT_ITEM_LIST).FirstOrDefault().Copies;
                    break;
                // Any other category leaves the settings unchanged.
                default:
                    break;
            }
        }
        private void ExecuteSelect(object obj)
        {
            // Counts are saved before anything is checked, so an all-zero selection that ends in
            // the warning below still becomes the new default.
            SetNoOfCopies(m_ReportCategory);

            String sPath = Environment.GetEnvironmentVariable("TEMP") + "\\LorlaLia";
            // Creates the working folder under the TEMP environment variable on first use.
            if (!Directory.Exists(sPath))
            {
                DirectoryInfo di = Directory.CreateDirectory(sPath);
            }


            //set the file name
            String fileName = DateTime.Now.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
            string sFilePath = sPath + "\\" + fileName + ".pdf";

            PrintFactory prtFactory = new PrintFactory();

            Boolean reportPrinted = false;
            // Each copy is one more run into the same factory, so a count of 2 for the cutting
            // list and 1 for the summary gives three runs in one output; a count of zero skips
            // that report.
            foreach (ReportType reportType in VisisbleReports)
            {
                ReportBase rep = reportType.Report;

                for (int i = 0; i < reportType.Copies; i++)
                {
                    prtFactory.RunReport(rep);
                    reportPrinted = true;
                }
            }

            // reportPrinted is set only inside the copy loop, so it stays false when every count
            // is zero; in that case no file is written and the dialog stays open.
            if (!reportPrinted)
            {
                MessageBoxResult result = MessageBox.Show(Properties.Resources.PleaseIndicateAtLeastOneReportToBePrinted, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            //save the file
            FileStream oknastream = new FileStream(sFilePath, FileMode.Create);
            // FileMode.Create replaces any file already at that path; the output of all runs is
            // written in one go before the stream is closed.
            prtFactory.RunFinalize().WriteTo(oknastream);

            oknastream.Close();

            try
            {
                // Starting a process on a file path opens it with the program registered for its
                // extension. The window closes only after a successful start; on failure the error
                // is shown and the dialog stays open.
                Process p = new Process();
                p.StartInfo.FileName = sFilePath;
                p.Start();
                this.CloseWindow = true;
            }
            catch (Exception ex)
            {
                MessageBoxResult result = MessageBox.Show(Properties.Resources.CanNotOpenReport, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        private void ExecuteCancel(object obj)
        {
            // Closes without saving counts or printing.
            this.CloseWindow = true;
        }

     


        #endregion
    }
}
