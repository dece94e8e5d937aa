namespace LorlaLia.Report.Interfaces.FontFactories
{
    /// <summary>
    /// The 3 of 9 barcode report font.
    /// </summary>
    public interface IThreeOfNineFontFactory : IReportFontFactory
    {
    }
}
