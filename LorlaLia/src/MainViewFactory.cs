/*
 * Builds main windows around a view model received once at construction. Each call creates a new
 * window, subscribes the caller's closing handler, binds the view model and sets the layout
 * direction from the language resources' culture. Both overloads build the same window.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia
{
    public class MainViewFactory : IMainViewFactory
    {
        /// <summary>
        /// Every window this factory creates binds this same instance.
        /// </summary>
        private readonly MainViewModel _mainViewModel;

        public MainViewFactory(
            MainViewModel mainViewModel
            )
        {
            _mainViewModel = mainViewModel;
        }

        public MainView Create(CancelEventHandler cancelEventHandler, IEnumerable<string> args)
        {
            var mainView = new MainView();
            // The caller's handler can set Cancel to keep the window open.
            mainView.Closing += cancelEventHandler;
            mainView.DataContext = _mainViewModel;
            // A right-to-left culture such as Arabic mirrors the whole window; English keeps
            // left-to-right.
            mainView.FlowDirection = Resources.Culture.TextInfo.IsRightToLeft
                                         ? FlowDirection.RightToLeft
                                         : FlowDirection.LeftToRight;
            return mainView;
        }

        public MainView Create(CancelEventHandler cancelEventHandler)
        {
            var mainView = new MainView();
            mainView.Closing += cancelEventHandler;
            mainView.DataContext = _mainViewModel;
            mainView.FlowDirection = Resources.Culture.TextInfo.IsRightToLeft
                                         ? FlowDirection.RightToLeft
                                         : FlowDirection.LeftToRight;
            return mainView;
        }
    }
}
