using Microsoft.Practices.Prism.Events;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public interface IPanelItemViewModelFactory
    {
        PanelItemViewModel CreateJobItemViewDialog(PanelInputItem panelInputItem);
        PanelItemAdvancedViewModel CreateAdvancedJobItemViewDialog(PanelInputItem panelInputItem);
        PanelMaterialTagsViewModel CreateMaterialTagsViewDialog(PanelInputItem panelInputItem);
        void ShowDialog();
        PanelPreviewViewModel CreatePanelItemPreviewViewModel(PanelInputItem panelInputItem, IEventAggregator eventAggregator);
        PanelItemEdgingViewModel CreatePanelItemEdgingViewModel(PanelInputItem panelInputItem, IEventAggregator eventAggregator);
    }
}
