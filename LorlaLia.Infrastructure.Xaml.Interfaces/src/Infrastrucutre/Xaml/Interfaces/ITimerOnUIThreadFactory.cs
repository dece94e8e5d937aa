/*
 * Creates ITimerOnUIThread instances from a delay in whole seconds and a flag choosing single-tick
 * or repeating behaviour.
 */
namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    using Timer;

    public interface ITimerOnUIThreadFactory
    {
        ITimerOnUIThread Create(int secondsToDelay, bool stopsAfterFirstTick);
    }
}
