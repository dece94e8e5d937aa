/*
 * Stores a startup job reference and counter, prefix and suffix values. Nothing here combines them
 * or increments the counter.
 */
namespace LorlaLia.Settings.Entity
{
    using LorlaLia.Settings.Interfaces;

    public class SettingsJobDefaults : ISettingsJobDefaults
    {
        public SettingsJobDefaults()
        {
        }

        public string StartupJobReference { get; set; }

        public long Counter { get; set; }

        public bool AutoIncrement { get; set; }

        public string Prefix { get; set; }

        public string Suffix { get; set; }
    }
}
