/*
 * Applies defaults for measurement, language and optimization method selector settings.
 */
namespace LorlaLia.Interfaces
{
    public interface IDefaultSettings
    {
        void SetDefaultMeasurementSettings();

        void SetDefaultLanguage();

        void SetDefaultOptimizationMethodSelector();
    }
}
