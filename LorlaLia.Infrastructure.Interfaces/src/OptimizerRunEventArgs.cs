/*
 * Holds six independent settable flags, each false unless set, naming which print or label
 * selectors to show, whether to switch tabs and whether the run follows a file load.
 */
namespace LorlaLia.Infrastructure.Interfaces
{
    public class OptimizerRunEventArgs
    {
        public bool ShowPrintSelector { get; set; }
        public bool ShowBatchPrintSelector { get; set; }
        public bool ShowBatchPrintLabelSelector { get; set; }
        public bool ShowPrintLabelsSelector { get; set; }
        public bool SwitchToOptimizationTab { get; set; }
        public bool LoadingFromFile { get; set; }
    }
}
