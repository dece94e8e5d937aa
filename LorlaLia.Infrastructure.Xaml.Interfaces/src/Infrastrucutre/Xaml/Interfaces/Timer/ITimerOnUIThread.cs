/*
 * Signals through the StateUpdated event and can be halted with StopTimer; CanExecute returns a
 * flag whose rule the implementation sets.
 */
using System;

namespace LorlaLia.Infrastrucutre.Xaml.Interfaces.Timer
{
    public interface ITimerOnUIThread {
        event EventHandler StateUpdated;
        bool CanExecute();
        void StopTimer();
    }
}
