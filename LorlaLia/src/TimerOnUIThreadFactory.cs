using System;
using System.Windows.Threading;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.Timer;

namespace LorlaLia
{
    public class TimerOnUIThreadFactory : ITimerOnUIThreadFactory
    {
        public ITimerOnUIThread Create(int secondsToDelay, bool stopsAfterFirstTick)
        {
            return new TimerOnUIThread(secondsToDelay, stopsAfterFirstTick);
        }
    }

    /// <summary>
    /// A timer on the window's dispatcher: it can execute once it has ticked, and tells so through
    /// StateUpdated on each tick.
    /// </summary>
    public class TimerOnUIThread : ITimerOnUIThread
    {
        private readonly DispatcherTimer _timer;
        private readonly bool _stopsAfterFirstTick;
        private bool _hasTicked;

        public TimerOnUIThread(int secondsToDelay, bool stopsAfterFirstTick)
        {
            _stopsAfterFirstTick = stopsAfterFirstTick;
            _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(secondsToDelay) };
            _timer.Tick += OnTick;
            _timer.Start();
        }

        public event EventHandler StateUpdated;

        public bool CanExecute()
        {
            return _hasTicked;
        }

        public void StopTimer()
        {
            _timer.Stop();
        }

        private void OnTick(object sender, EventArgs e)
        {
            _hasTicked = true;
            if (_stopsAfterFirstTick)
                StopTimer();
            StateUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
