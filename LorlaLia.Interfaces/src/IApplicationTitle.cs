/*
 * Implementations return the application title text as a string.
 */
namespace LorlaLia.Interfaces
{
    public interface IApplicationTitle
    {
        string GetTitle();
    }
}
