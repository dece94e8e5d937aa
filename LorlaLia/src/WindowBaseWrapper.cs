using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia
{
    /// <summary>
    /// Holds the program's main window for the window reload events, which take it as the window
    /// it wraps.
    /// </summary>
    public class WindowBaseWrapper
    {
        public WindowBaseWrapper(WindowBase window)
        {
            Window = window;
        }

        public WindowBase Window { get; }

        public static implicit operator WindowBase(WindowBaseWrapper wrapper)
        {
            return wrapper.Window;
        }
    }
}
