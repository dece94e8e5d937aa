/*
 * Pairs a WPF ResourceDictionary, which is read-only here, with a settable Source Uri.
 */
namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    using System;
    using System.Windows;

    public interface IResourceDictionary
    {
        ResourceDictionary ResourceDictionary { get; }
        Uri Source { get; set; }
    }
}
