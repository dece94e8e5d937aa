/*
 * Formats one CSV field, with separate methods for a mid-line field and the line's last field.
 */
namespace LorlaLia.Domain.Job.Interfaces
{
    public interface ICsvLineItemElementWriter
    {
        string CsvEndOfLineItem(string itemContent);
        string CsvLineItem(string itemContent);
    }
}
