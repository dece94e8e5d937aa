/*
 * Creates the MainView, taking a CancelEventHandler and, in one overload, string arguments.
 */
using System.ComponentModel;
using System.Collections.Generic;

namespace LorlaLia
{
    public interface IMainViewFactory
    {
        MainView Create(CancelEventHandler cancelEventHandler, IEnumerable<string> args);
        MainView Create(CancelEventHandler cancelEventHandler);
    }
}
