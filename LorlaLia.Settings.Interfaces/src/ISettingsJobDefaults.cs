/*
 * Holds job reference defaults: a startup reference, a long counter, an auto-increment flag, a
 * prefix and a suffix.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsJobDefaults
    {
        string StartupJobReference { get; set; }
        long Counter { get; set; }
        bool AutoIncrement { get; set; }
        string Prefix { get; set; }
        string Suffix { get; set; }
    }
}
