namespace LorlaLia.Themes
{
    /// <summary>
    /// A selectable visual theme: Name is the stored setting, Value the resource dictionary it loads.
    /// </summary>
    public interface ITheme
    {
        string Name { get; }

        string Value { get; }
    }
}
