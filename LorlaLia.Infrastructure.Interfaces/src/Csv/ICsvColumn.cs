/*
 * Pairs a column name with its index; both are settable strings, so the index is not numeric.
 */
namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface ICsvColumn
    {
        /// <summary>
        /// The index of the column 
        /// </summary>
        string Index { get; set; }
        
        /// <summary>
        /// The name of the column 
        /// </summary>
        string Name { get; set; }
    }
}
