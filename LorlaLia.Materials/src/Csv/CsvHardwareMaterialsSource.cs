using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Csv;
using LorlaLia.Infrastructure.ExtensionMethods;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Services;

namespace LorlaLia.Materials.Csv
{
    /// <summary>
    /// Reads hardware materials from the rows of a delimited text source, in the same way as the
    /// edging source: each known column holds the header position it was found at, or "-1".
    /// </summary>
    public class CsvHardwareMaterialsSource : IMaterialsSource<IHardwareMaterial>
    {
        private const string NO_COLUMN = "-1";
        private readonly IColumnsRepository _hardwareColumns;
        private readonly IMaterialFactory<IHardwareMaterial> _hardwareMaterialFactory;
        private readonly ICsvDataLoader _csvDataPreviewer;
        private readonly IDataSourceImportInputItems _dataSource;

        private readonly List<ICsvColumn> _hardwareImportColumns = new List<ICsvColumn>
        {
            new CsvColumn(NO_COLUMN, Resources.Name),
            new CsvColumn(NO_COLUMN, Resources.ShortName),
            new CsvColumn(NO_COLUMN, Resources.ImportCode),
            new CsvColumn(NO_COLUMN, Resources.SupplierWebsite),
            new CsvColumn(NO_COLUMN, Resources.Price),
            new CsvColumn(NO_COLUMN, Resources.Cost),
            new CsvColumn(NO_COLUMN, Resources.TaxApply1),
            new CsvColumn(NO_COLUMN, Resources.TaxApply2)
        };

        public CsvHardwareMaterialsSource(IColumnsRepository hardwareColumns, IMaterialFactory<IHardwareMaterial> hardwareMaterialFactory,
            ICsvDataLoader csvDataPreviewer, IDataSourceImportInputItems dataSource)
        {
            _hardwareColumns = hardwareColumns;
            _hardwareMaterialFactory = hardwareMaterialFactory;
            _csvDataPreviewer = csvDataPreviewer;
            _dataSource = dataSource;
        }

        public IEnumerable<string> GetHeaderRowCells()
        {
            var data = _csvDataPreviewer.Load(_dataSource);
            return _csvDataPreviewer.GetRowCells(_csvDataPreviewer.GetHeaderRow(data));
        }

        public IEnumerable<IHardwareMaterial> GetMaterials()
        {
            var data = _csvDataPreviewer.Load(_dataSource);
            var rows = _csvDataPreviewer.GetDataRows(data);
            var headerRow = _csvDataPreviewer.GetHeaderRow(data);
            new CsvColumnOrderDeterminer(_hardwareImportColumns).DetermineColumnIndexes(_csvDataPreviewer.GetRowCells(headerRow).ToList());

            var materials = new List<IHardwareMaterial>();
            var lineNumber = 0;
            try
            {
                foreach (var row in rows)
                {
                    if (row == headerRow) continue;
                    lineNumber++;
                    materials.Add(CreateHardwareMaterial(_csvDataPreviewer.GetRowCells(row).ToList()));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.TheFollowingErrorOccuredonLine + " " + (lineNumber + 1) + ": " + ex.Message);
            }
            return materials;
        }

        private int DetermineIndexNumber(string memberName)
        {
            var column = _hardwareImportColumns.FirstOrDefault(x => x.Name == memberName);
            return column == null ? -1 : Convert.ToInt32(column.Index);
        }

        private IHardwareMaterial CreateHardwareMaterial(IList<string> cells)
        {
            var material = _hardwareMaterialFactory.Create();

            var index = DetermineIndexNumber(Resources.Name);
            if (index != -1)
                material.Name = cells[index];

            index = DetermineIndexNumber(Resources.ShortName);
            if (index != -1)
                material.ShortName = cells[index];

            index = DetermineIndexNumber(Resources.ImportCode);
            if (index != -1)
                material.ImportCode = cells[index];

            index = DetermineIndexNumber(Resources.SupplierWebsite);
            if (index != -1)
                material.SupplierWebsite = cells[index];

            index = DetermineIndexNumber(Resources.Price);
            if (index != -1 && cells[index].IsNumeric())
                material.Price = cells[index].ToDecimal();

            index = DetermineIndexNumber(Resources.Cost);
            if (index != -1 && cells[index].IsNumeric())
                material.Cost = cells[index].ToDecimal();

            index = DetermineIndexNumber(Resources.TaxApply1);
            if (index != -1)
                material.Tax1Apply = Convert.ToBoolean(cells[index]);

            index = DetermineIndexNumber(Resources.TaxApply2);
            if (index != -1)
                material.Tax2Apply = Convert.ToBoolean(cells[index]);

            return material;
        }

        public IEnumerable<string> DetermineMissingColumns(IEnumerable<string> headerRowCells)
        {
            return new CsvMissingColumnDeterminer().DetermineMissingColumns(headerRowCells.ToList(), _hardwareImportColumns);
        }

        public IEnumerable<string> DetermineUnrecognizedColumns(IEnumerable<string> headerRowCells)
        {
            return new CsvUnrecognisedColumnDeterminer().DetermineUnrecognisedColumns(headerRowCells.ToList(), _hardwareImportColumns);
        }

        /// <summary>
        /// Each key of columnData is a header cell text and its value the known column it holds;
        /// the positions where the header has that text go to the column, and saveData is saved.
        /// </summary>
        public void UpdateColumnIndexes(Dictionary<string, string> columnData, Dictionary<string, string> saveData, IEnumerable<string> headerRowCells)
        {
            var headerRow = headerRowCells.ToList();
            foreach (var record in columnData)
            {
                for (var i = 0; i < headerRow.Count; i++)
                {
                    if (record.Key == headerRow[i])
                        _hardwareImportColumns.First(x => x.Name == record.Value).Index = i.ToString(CultureInfo.InvariantCulture);
                }
            }
            _hardwareColumns.Save(saveData);
        }
    }
}
