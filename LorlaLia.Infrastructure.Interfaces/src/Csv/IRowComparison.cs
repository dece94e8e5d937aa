/*
 * Decides whether a raw row is data, given candidate delimiter strings.
 */
using System.Collections.Generic;

namespace LorlaLia.Infrastructure.Interfaces.Csv
{
    public interface IRowComparison
    {
        bool IsDataRow(string row, IEnumerable<string> delimiter);
    }
}
