/*
 * Produces the default job code from the job-default settings and advances their counter.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobDefaultCodeGenerator : IJobDefaultCodeGenerator
    {
        private readonly ISettingsJobDefaults settingsJobCodeJobDefaults;

        public JobDefaultCodeGenerator(ISettingsJobDefaults settingsJobCodeJobDefaults)
        {
            this.settingsJobCodeJobDefaults = settingsJobCodeJobDefaults;
        }

        
        public string Generate()
        {
            ISettingsJobDefaults jobJobDefaults = settingsJobCodeJobDefaults;
            // The counter is increased on every call, even when auto-increment is off.
            jobJobDefaults.Counter = jobJobDefaults.Counter + 1;
            // With AutoIncrement on, prefix, counter and suffix are joined by underscores. For
            // example, prefix "J", counter 41 raised to 42 and suffix "A" give "J_42_A". With it
            // off, the code is empty.
            return !settingsJobCodeJobDefaults.AutoIncrement ? string.Empty : string.Format(@"{0}_{1}_{2}", settingsJobCodeJobDefaults.Prefix, settingsJobCodeJobDefaults.Counter, settingsJobCodeJobDefaults.Suffix);
        }
    }
}
