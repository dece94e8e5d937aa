/*
 * Writes the hardware material collection to a CSV file. ExportCsv records the target's name and
 * folder in the same last-location settings the hardware import uses. It then builds a CSV
 * hardware writer from the text file writer and the CSV settings and writes every material. Any
 * exception goes to the exception handler along with its own message.
 */
namespace LorlaLia.Materials
{
    using System;

    using Csv;

    using Domain.Materials.Interfaces;

    using Dialog.Interfaces;

    using Handlers;

    using Infrastructure.Interfaces;

    using Languages.Properties;

    using Settings.Interfaces;

    public class ExportHardwareMaterialsAsCsv
    {
        private readonly IMaterials<IHardwareMaterial> hardwareMaterials;
        private readonly ITextFileWriter textFileWriter;
        private readonly ISettingsLastRememberedPath settingsLastRememberedPath;
        private readonly ISettingsCsv settingsCsv;
        private readonly IExceptionHandler exceptionHandler;

        public ExportHardwareMaterialsAsCsv(IMaterials<IHardwareMaterial> hardwareMaterials, ITextFileWriter textFileWriter, ISettingsLastRememberedPath settingsLastRememberedPath, ISettingsCsv settingsCsv, IExceptionHandler exceptionHandler)
        {
            this.settingsCsv = settingsCsv;
            this.exceptionHandler = exceptionHandler;
            this.hardwareMaterials = hardwareMaterials;
            this.textFileWriter = textFileWriter;
            this.settingsLastRememberedPath = settingsLastRememberedPath;
        }

        public void ExportCsv(string fileName)
        {
            // Set before writing, so a failed export still changes the remembered location.
            this.settingsLastRememberedPath.LastHardwareImportExportFileName = System.IO.Path.GetFileName(fileName);
            this.settingsLastRememberedPath.LastHardwareImportExportPath = System.IO.Path.GetDirectoryName(fileName);

            try
            {
                // A new writer is built for each export, so it uses the CSV settings as they are
                // at that moment.
                var writer = new CsvHardwareMaterialWriter(this.textFileWriter, this.settingsCsv);

                writer.WriteHardware(fileName, this.hardwareMaterials);
            }
            catch (Exception exception)
            {
                // Unlike the imports, no notification dialog is shown here, and the handler
                // receives the original exception.
                this.exceptionHandler.HandleWithCustomMessage(exception, exception.Message);
            }
        }
    }
}
