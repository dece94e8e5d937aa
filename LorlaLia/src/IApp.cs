/*
 * Exposes the application's WPF resource dictionary behind an interface.
 */
namespace LorlaLia
{
    using System.Windows;

    public interface IApp
    {
        ResourceDictionary Resources { get; }
    }
}
