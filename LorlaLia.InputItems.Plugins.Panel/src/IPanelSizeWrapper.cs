namespace LorlaLia.InputItems.Plugins.Panel
{
    public interface IPanelSizeWrapper
    {
        string Name { get; }
        string Length { get; }
        string Width { get; }
        string Dimensions { get; }
        string Tag { get; }
    }
}
