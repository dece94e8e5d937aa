namespace LorlaLia.Themes
{
    public interface IThemeSelector
    {
        void SwtichVisualTheme(ITheme theme);
    }
}
