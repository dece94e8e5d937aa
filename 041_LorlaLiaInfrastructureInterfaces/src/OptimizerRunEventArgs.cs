/*
 * Holds five independent settable flags, each false unless set, naming which print or label
 * selectors to show and whether to switch tabs.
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
    }
}
