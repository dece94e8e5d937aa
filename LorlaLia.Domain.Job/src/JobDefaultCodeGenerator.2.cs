/*
 * Produces the next job code from the job-defaults settings, adding one to the stored counter on
 * every call whether or not a code is returned.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class JobDefaultCodeGenerator : IJobDefaultCodeGenerator
    {
        #region Members

        private readonly ISettingsJobDefaults _settingsJobCodeJobDefaults;

        #endregion Members

        public JobDefaultCodeGenerator(ISettingsJobDefaults settingsJobCodeJobDefaults)
        {
            _settingsJobCodeJobDefaults = settingsJobCodeJobDefaults;
        }

        #region Operations

        public string Generate()
        {
            var settingsJobDefaults = _settingsJobCodeJobDefaults;
            // The counter is advanced before the AutoIncrement check, so calls that return an
            // empty string still use up a number.
            settingsJobDefaults.Counter = settingsJobDefaults.Counter + 1;
            if (!_settingsJobCodeJobDefaults.AutoIncrement)
                return string.Empty;

            // Prefix, then counter, then suffix with no separator: prefix "Q-", counter 7 before
            // the call and empty suffix gives "Q-8".
            return string.Format("{0}{1}{2}", _settingsJobCodeJobDefaults.Prefix, _settingsJobCodeJobDefaults.Counter, _settingsJobCodeJobDefaults.Suffix);
        }

        #endregion Operations

    }
}
