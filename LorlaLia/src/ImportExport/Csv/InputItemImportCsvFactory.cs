/*
 * The service that places the items of CSV rows, made with the CSV item factory.
 */
using LorlaLia.Interfaces.ImportExport;

namespace LorlaLia.ImportExport.Csv
{
    public class InputItemImportCsvFactory : IInputItemImportCsvFactory
    {
        private readonly IJobInputItemCsvFactory _jobInputItemCsvFactory;

        public InputItemImportCsvFactory(IJobInputItemCsvFactory jobInputItemCsvFactory)
        {
            _jobInputItemCsvFactory = jobInputItemCsvFactory;
        }

        public IInputItemImportService Create()
        {
            return new InputItemImportService(_jobInputItemCsvFactory);
        }
    }
}
