/*
 * Fills a job's details with startup values: a generated code, the configured reference, the
 * current time and empty notes, quote and invoice numbers.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobDetailsDefaultData : IJobDetailsDefaultData
    {
        #region Members

        private readonly ISettingsJobDefaults _settingsJobDefaults;
        private readonly IJobDefaultCodeGenerator _jobDefaultCodeGenerator;

        #endregion Members

        public JobDetailsDefaultData(ISettingsJobDefaults settingsJobDefaults, IJobDefaultCodeGenerator jobDefaultCodeGenerator)
        {
            _settingsJobDefaults = settingsJobDefaults;
            _jobDefaultCodeGenerator = jobDefaultCodeGenerator;
        }

        #region Operations

        public void Make(IJobDetails jobDetails)
        {
            // Calls the generator on every run, which advances its counter each time even when it
            // returns an empty string.
            jobDetails.Code = _jobDefaultCodeGenerator.Generate();
            jobDetails.Reference = _settingsJobDefaults.StartupJobReference;
            // Uses the local time of this call, so repeated resets almost always change the date
            // and trigger MakeDirty.
            jobDetails.DateRequired = System.DateTime.Now;
            jobDetails.Notes = string.Empty;
            jobDetails.QuoteNumber = string.Empty;
            jobDetails.InvoiceNumber = string.Empty;
        }

        #endregion Operations

    }
}
