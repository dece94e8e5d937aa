namespace LorlaLia.Report.Interfaces.FontFactories
{
    /// <summary>
    /// The Code 2000 report font, used for characters Arial cannot show.
    /// </summary>
    public interface ICode2000FontFactory : IReportFontFactory
    {
    }
}
