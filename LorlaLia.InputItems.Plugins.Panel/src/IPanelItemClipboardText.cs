namespace LorlaLia.InputItems.Plugins.Panel
{
    public interface IPanelItemClipboardText
    {
        string Create(PanelInputItem panelInputItem, int importId, int importParentId);
    }
}
