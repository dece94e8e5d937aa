/*
 * Fills a job's details with start-up values: a generated code, the reference from settings, the
 * current time as the required date, and empty notes, quote number and invoice number.
 */
using System;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobDetailsDefaultData : IJobDetailsDefaultData
    {
        public JobDetailsDefaultData(
            ISettingsJobDefaults settingsJobDefaults,
            IJobDefaultCodeGenerator jobDefaultCodeGenerator)
        {
            this.settingsJobDefaults = settingsJobDefaults;
            this.jobDefaultCodeGenerator = jobDefaultCodeGenerator;
        }

        public void Make(IJobDetails jobDetails)
        {
            // Generate advances the settings counter on each call, so with auto-increment on,
            // every reset gets a new code.
            jobDetails.Code = jobDefaultCodeGenerator.Generate();
            jobDetails.Reference = settingsJobDefaults.StartupJobReference;
            jobDetails.DateRequired = DateTime.Now;
            jobDetails.Notes = string.Empty;
            jobDetails.QuoteNumber = string.Empty;
            jobDetails.InvoiceNumber = string.Empty;
        }
        
        private readonly ISettingsJobDefaults settingsJobDefaults;
        private readonly IJobDefaultCodeGenerator jobDefaultCodeGenerator;
    }
}
