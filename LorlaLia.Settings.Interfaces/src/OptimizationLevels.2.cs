/*
 * Names four optimization levels with spaced values 1, 20, 50 and 100 rather than consecutive
 * ones.
 */
namespace LorlaLia.Settings.Interfaces
{
    public enum OptimizationLevels
    {
        Lowest = 1,
        Low = 20,
        Good = 50,
        Best = 100
    }
}
