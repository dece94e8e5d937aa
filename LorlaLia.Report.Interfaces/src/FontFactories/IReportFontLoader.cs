/*
 * Loads report fonts through a single parameterless call.
 */
namespace LorlaLia.Report.Interfaces.FontFactories
{
    public interface IReportFontLoader { void Load(); }
}
