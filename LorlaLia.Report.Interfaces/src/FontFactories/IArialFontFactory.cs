namespace LorlaLia.Report.Interfaces.FontFactories
{
    /// <summary>
    /// The Arial report font.
    /// </summary>
    public interface IArialFontFactory : IReportFontFactory
    {
    }
}
