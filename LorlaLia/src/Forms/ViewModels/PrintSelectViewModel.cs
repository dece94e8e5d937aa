/*
 * Backs a dialog in which the user picks a report or label from a list. Selecting one records its
 * name as the last printed item of its category and runs it through a print factory. The output is
 * written to a timestamp-named file under the local application data folder, the shell is asked to
 * open that file, and then CloseWindow is set. Cancel sets CloseWindow without printing, and the
 * select command stays disabled until a report is chosen.
 */
namespace LorlaLia.Forms.ViewModels
{
    using System;
    using System.Collections.Generic;
    using LorlaLia.Classes;
    using System.Collections.ObjectModel;
    using LorlaLia.Properties;
    using Microsoft.Practices.Composite.Presentation.Commands;
    using LorlaLiaDL;
    using LorlaLia.Enums;
    using LorlaLiaDL.Interfaces;
    using System.Diagnostics;
    using LorlaLiaDL.Models;
    using LorlaLia.SettingsN;
    using LorlaLia.Reporting;
    using System.IO;
    using LorlaLiaDL.Models.ReportHelp;
    using System.Windows;

    public class PrintSelectViewModel : ViewModelBase
    {
        ReportType selectedReport;
        ObservableCollection<ReportType> sheetReports;
        List<ReportType> visibleReports;
        string printHeader;
        string printMessage;
        ReportCategory reportCategory;
        IJob oldJob;
        OptimizeController OptCont;
        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        public string PrintMessage
        {
            get { return printMessage; }
            set
            {
                if (printMessage != value)
                {
                    printMessage = value;
                    OnPropertyChanged("PrintMessage");
                }
            } // END SET
        } // END PROPERTY

        public ReportType SelectedReport
        {
            get { return selectedReport; }
            set
            {
                // Raising CanExecuteChanged re-queries CanSelect, so the select command enables as
                // soon as a report is picked and disables again if the selection is cleared.
                if (value != selectedReport)
                {
                    selectedReport = value;
                    OnPropertyChanged("SelectedReport");
                    SelectCommand.RaiseCanExecuteChanged();
                } // END IF
            } // END SET
        } // END PROPERTY

        public List<ReportType> VisisbleReports
        {
            get { return visibleReports; }
        } // END PROPERTY

        public string PrintHeader
        {
            get { return printHeader; }
            private set
            {
                if (printHeader != value)
                {
                    printHeader = value;
                    OnPropertyChanged("PrintHeader");
                } // END IF
            } // END SET

        } // END PROPERTY

        /// <summary>
        /// OnSelect reads SelectedReport without checking it, so this guard is what keeps it from
        /// running with nothing selected.
        /// </summary>
        private bool CanSelect(object parameter)
        {
            if (null != SelectedReport)
            {
                return true;
            } // END IF
            return false;
        } // END CAN SELECT

        private bool CanCancel(object parameter) { return true; }
        private bool CanExport(object parameter) { return true; }

        private void OnSelect(object parameter)
        {
            string folder = Environment.GetEnvironmentVariable("LOCALAPPDATA") + "\\ixlalio\\temp\\";

            // CreateDirectory also creates any missing parent folders, so the first print on a
            // machine sets up the whole path.
            if (!Directory.Exists(folder))
            {
                DirectoryInfo di = Directory.CreateDirectory(folder);

            }
            FileStream fs;
            // The parts are joined with zero padding: month 3, day 14, hour 9, minute 5 and
            // second 7 yield "0314090507" after the year digits. Two prints within one second share a
            // name, and FileMode.Create then overwrites the earlier file.
            string stringFileName = DateTime.Now.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
            string fileName = folder + stringFileName + ".txt";

            LorlaLia.Reporting.PrintFactory pf = new PrintFactory();
            ReportBase report = SelectedReport.Report;

            // Only the label and report categories store the choice in settings; any other
            // category prints without updating either value.
            switch (reportCategory)
            {
                case ReportCategory.Label:
                    LorlaLiaSettings.Settings.LastPrintedLabel = SelectedReport.Name;
                    break;
                case ReportCategory.Report:
                    LorlaLiaSettings.Settings.LastPrintedReport = SelectedReport.Name;
                    break;
                default:
                    break;
            } // END SWITCH

            // The report has to run before RunFinalize, whose result is then copied into the new
            // file.
            pf.RunReport(report);
            fs = new FileStream(fileName, FileMode.Create);
            pf.RunFinalize().WriteTo(fs);


            // Closing flushes and releases the file before another program is asked to open it.
            fs.Close();

            try
            {
                Process p = new Process();

                // With only a file name set, the shell opens the file with the application
                // associated with its extension. Any failure is shown as a message, and the window
                // is still closed afterwards.
                p.StartInfo.FileName = fileName;
                bool t = p.Start();
            }

            catch (Exception ex)
            {
                MessageBoxResult result2 = MessageBox.Show(Resources.CanNotOpenReport);
            }

            CloseWindow = true;
        }

        private void OnCancel(object parameter)
        {
            CloseWindow = true;
        } // END CALLBACK
    }
}
