/*
 * Exposes two commands for the prompt dialog that close it through the base class's DialogOk and
 * DialogCancel.
 */
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Win32;
using LorlaLia.Dialog;
using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.OptimizedResults
{
    public class ReOptimizationPromptViewModel : DialogViewModelBase
    {
        #region Construction

        public ReOptimizationPromptViewModel()
        {
            // Both commands ignore their parameter, and CanExecute always returns true, so the
            // bound buttons are never disabled.
            SelectCommand = new DelegateCommand<object>(
                c => DialogOk(),
                c => true);

            CancelCommand = new DelegateCommand<object>(
                c => DialogCancel(),
                c => true);
        }

        #endregion Construction

        #region

        public DelegateCommand<object> SelectCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        #endregion
    }
}
