using System.Collections.Generic;
using System.Linq;
using LorlaLia.Infrastructure.Implementations.Csv;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Settings.Interfaces;
using Xunit;

namespace Infrastructure.Tests
{
    public class CsvImportPreviewTests
    {
        [Fact]
        public void Preview_OffersNotSetAndOneIndexPerCell_AndNamesColumnsByTheirMappedImportColumn()
        {
            var rowSplitter = new Fake<IRowSplitterCsv>().On("Split", args => ((string)args[0]).Split('\n'));
            var cellSplitter = new Fake<ICellSplitterCsv>().On("Split", args => ((string)args[0]).Split(','));
            var loader = new CsvDataLoader(rowSplitter.Object, new Fake<ICellSplitterCsvFactory>().On("Create", cellSplitter.Object).Object, null);
            loader.Load(new Fake<IDataSourceImportInputItems>().On("GetData", "600,400,Door\n300,200,Shelf").Object);

            var indexes = loader.GetAvailableIndexes().ToList();

            Assert.Equal(new[] { CsvIndexes.NotSet, "1", "2", "3" }, indexes);
            var name = new Fake<IImportColumn>().On("Name", "Name").On("CsvColumnIndex", "3").Object;
            var importColumns = new Fake<IImportColumns>().On("GetEnumerator", args => new List<IImportColumn> { name }.GetEnumerator());
            var columns = new CsvColumnsFactory(new CsvColumns()).GenerateCsvColumns(importColumns.Object, indexes);
            Assert.Equal(new[] { "1 Column 1", "2 Column 2", "3 Name" }, columns.Select(c => c.Index + " " + c.Name));
        }
    }
}
