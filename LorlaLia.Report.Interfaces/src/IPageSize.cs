/*
 * Wraps an iTextSharp Rectangle that gives the page dimensions a report is laid out on.
 */
using iTextSharp.text;

namespace LorlaLia.Report.Interfaces
{
    public interface IPageSize 
    {
        Rectangle Size { get; } 
    }
}
