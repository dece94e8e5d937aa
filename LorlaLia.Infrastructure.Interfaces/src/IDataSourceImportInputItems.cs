/*
 * Import source that reports emptiness and yields its content as one string.
 */
namespace LorlaLia.Infrastructure.Interfaces
{
    public interface IDataSourceImportInputItems
    {
        bool IsEmpty();
        string GetData();
    }
}
