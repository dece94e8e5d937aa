/*
 * Exported through MEF as one IReportType, this class is built by the container, which supplies
 * the host's IReportDetails. Its constructor hands every library, renderer and calculator from
 * those details to a JobLayoutSimplified, which becomes the Report. The other properties give the
 * display name, tracking key, copy count and feature-gated availability.
 */
using System.ComponentModel.Composition;
using LorlaLia.Report.Interfaces;
using LorlaLia.Reports.DomainLayout;

namespace LorlaLia.Reports.JobLayoutSimplifiedReport
{
    [Export(typeof (IReportType))]
    public class JobLayoutSimplifiedReport : IReportType
    {
        [ImportingConstructor]
        public JobLayoutSimplifiedReport(IReportDetails reportDetails)
        {
            // The arguments are positional, so their order must match the JobLayoutSimplified
            // constructor's parameter order.
            Report = new JobLayoutSimplified(
                reportDetails.JobLibrary,
                reportDetails.CutLibrary,
                reportDetails.JobInventoryLibrary,
                reportDetails.MaterialLibrary,
                reportDetails.PartLibrary,
                reportDetails.FabLedger,
                reportDetails.Measurements,
                reportDetails.OptimizationSetupLibrary,
                reportDetails.OptimizationFactoriesLibrary,
                reportDetails.OptimizationLibrary,
                reportDetails.ReportContainer,
                reportDetails.ToolLibrary,
                reportDetails.DrawingRenderer,
                reportDetails.OptimizationDrawingRenderFactory,
                reportDetails.MachineSettingsLibrary,
                reportDetails.ConnectorSettingsLibrary,
                reportDetails.LabelSettingsLibrary,
                reportDetails.FabricationDataLibrary,
                reportDetails.BinLibrary,
                reportDetails.KitLabelLibrary,
                reportDetails.BinKitLibrary,
                reportDetails.CutMerger,
                reportDetails.CircleArcAddendumCalculator
                );
        }

        /// <summary>
        /// Copies picks the noun, so 1 gives Text.Sheet, and 0 (the default before Copies is set)
        /// or 2 gives Text.Sheets.
        /// </summary>
        public string Name { get { return Text.JobLayoutSimplifiedReportName.FormatInvariant(Copies, Copies == 1 ? Text.Sheet : Text.Sheets); } }

        public string TrackingName { get { return "Job.Layout.Simplified"; } }

        /// <summary>
        /// This is checked again on every read, against the branding profile's "JobLayout" feature.
        /// </summary>
        public bool IsAvailable { get { return Globals.Branding.Emulation.Profile.IsFeatureAvailable("JobLayout"); } }

        public int Copies { get; set; }

        public ReportCategory Category { get; private set; }
        public IReport Report { get; private set; }
    }
}
