/*
 * Exposes a job layout report type through MEF. Its constructor builds the report once, passing
 * the services from the imported report details into ProJobLayout, and keeps those details. Name,
 * TrackingName and IsAvailable are worked out on each read, with availability taken from the
 * environment's business edition flag. Copies can be set freely, while Category and Report have
 * private setters.
 */
using System.ComponentModel.Composition;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Reports.ProJobLayoutReport
{
  [Export(typeof(IReportType))]
  public class ProJobLayoutReport : IReportType
  {
    #region Fields

    private readonly IReportDetails _reportDetails;
    private int _copies;
    private ReportCategory _reportCategory;
    private IReport _report;

    #endregion

    #region Constructors

    /// <summary>
    /// MEF calls this constructor and supplies the IReportDetails export, so the report is built
    /// here even when the business edition is inactive.
    /// </summary>
    [ImportingConstructor]
    public ProJobLayoutReport(IReportDetails reportDetails)
    {
      // The final argument is a snapshot of the edition flag at construction, whereas IsAvailable
      // reads the flag again on every access.
      Report = new ProJobLayout(reportDetails.Job,
                                reportDetails.PageSizeFactory,
                                reportDetails.PageMarginFactory,
                                reportDetails.ReportSectionHeaderBuilder,
                                reportDetails.ReportSectionFooterBuilder,
                                reportDetails.RightToLeftText,
                                reportDetails.ArialFontFactory,
                                reportDetails.PhraseFactory,
                                reportDetails.PdfCellFactory,
                                reportDetails.PdfTableFactory,
                                reportDetails.ProcessedJobResultsHolder,
                                reportDetails.OptimizationRenderSettingsGeneralFactory,
                                reportDetails.OptimizationRenderSettings,
                                reportDetails.EdgingDashPatterns,
                                reportDetails.ConvertMeasurementToText,
                                reportDetails.UniqueLayoutDisplayGenerator,
                                reportDetails.SheetPanelsFactory,
                                reportDetails.RenderRectFactory,
                                reportDetails.PanelLabelTextDeterminer,
                                reportDetails.SettingsLocalization,
                                reportDetails.NoDataTableBuilder,
                                reportDetails.LorlaLiaEnvironment,
                                reportDetails.PdfCellExtensions,
                                reportDetails.BaseFontFactory,
                                reportDetails.ThreeOfNineFontFactory,
                                reportDetails.LorlaLiaEnvironment.IsBusinessEditionActive);
      _reportDetails = reportDetails;
    }

    #endregion

    #region Public Methods and Operators

    public string Name
    {
      get
      {
        // The base name is two localized resources joined by " - ".
        string name = LorlaLia.Languages.Properties.Resources.JobLayout + " - " + LorlaLia.Languages.Properties.Resources.WithBarcode;
        // When unavailable, a name "A - B" becomes "A - B (P required)", where P is the
        // LorlaLiaPro resource and "required" is a fixed English literal.
        return IsAvailable ? name : name + " (" + LorlaLia.Languages.Properties.Resources.LorlaLiaPro + " required)";
      }
    }

    public string TrackingName
    {
      // Constant and independent of the localized Name, so it stays the same in every language.
      get { return "JobLayoutReport"; }
    }

    public bool IsAvailable
    {
      get
      {
        return _reportDetails.LorlaLiaEnvironment.IsBusinessEditionActive;
      }
    }

    public int Copies
    {
      get { return _copies; }
      set { _copies = value; }
    }

    public ReportCategory Category
    {
      get { return _reportCategory; }
      private set { _reportCategory = value; }
    }

    public IReport Report
    {
      get { return _report; }
      private set { _report = value; }
    }

    #endregion
  }
}
