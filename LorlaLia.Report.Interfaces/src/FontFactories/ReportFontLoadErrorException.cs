using System;

namespace LorlaLia.Report.Interfaces.FontFactories
{
    /// <summary>
    /// A report font that could not be loaded; its message tells which.
    /// </summary>
    public class ReportFontLoadErrorException : Exception
    {
    }
}
