/*
 * Four optimisation levels valued 1, 20, 50 and 100. None is 0, so default(OptimizationLevels)
 * matches no named member.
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
