using System.Collections.Generic;
using LorlaLia.Interfaces.Jobs;

namespace LorlaLia.Csv.Interfaces
{
    public interface IUnrecognisedCSVColumnSelectorDialogFactory
    {
        /// <summary>
        /// Lets the user pick, for each unrecognised file column, which missing column it holds.
        /// </summary>
        IUnrecognisedCsvColumnSelectorViewModel Create(IEnumerable<string> missingColumns, IEnumerable<string> unrecognisedColumns, IColumnsRepository columnsRepository);
    }
}
