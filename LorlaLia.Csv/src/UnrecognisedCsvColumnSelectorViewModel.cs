using System.Collections.Generic;
using System.Linq;
using LorlaLia.Csv.Interfaces;
using LorlaLia.Dialog;
using LorlaLia.Interfaces.Jobs;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Csv
{
    /// <summary>
    /// Offers the missing columns as replacements for each unrecognised file column. A pairing
    /// remembered in the columns repository is preselected, and the chosen pairings are added to
    /// the remembered ones.
    /// </summary>
    public class UnrecognisedCsvColumnSelectorViewModel : DialogViewModelBase, IUnrecognisedCsvColumnSelectorViewModel
    {
        private readonly Dictionary<string, string> _savedColumns;

        public UnrecognisedCsvColumnSelectorViewModel(IEnumerable<string> missingColumns, IEnumerable<string> unrecognisedColumns, IColumnsRepository columnsRepository)
        {
            var replacementColumns = missingColumns.ToList();
            _savedColumns = columnsRepository.Load();
            Columns = unrecognisedColumns.Select(c => new UnmappedColumn(c, replacementColumns)).ToList();
            foreach (var column in Columns)
            {
                string remembered;
                if (_savedColumns.TryGetValue(column.ColumnName, out remembered) && replacementColumns.Contains(remembered))
                {
                    column.ReplacementColumn = remembered;
                }
            }

            OkCommand = new DelegateCommand<object>(o => DialogOk(), o => true);
            CancelCommand = new DelegateCommand<object>(o => DialogCancel(), o => true);
        }

        public DelegateCommand<object> OkCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        public IList<UnmappedColumn> Columns { get; private set; }

        public UnmappedColumnsData ResolvedUnmappedData
        {
            get
            {
                var resolved = Columns.Where(c => !string.IsNullOrEmpty(c.ReplacementColumn)).ToList();
                var saveColumns = new Dictionary<string, string>(_savedColumns);
                foreach (var column in resolved)
                {
                    saveColumns[column.ColumnName] = column.ReplacementColumn;
                }
                return new UnmappedColumnsData(resolved, saveColumns);
            }
        }
    }
}
